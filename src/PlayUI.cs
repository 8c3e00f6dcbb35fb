using UnityEngine;

/// <summary>
/// Play screen state shared with the level scripts: rollerON is raised when a Level 1 roller stage
/// may begin, and Update turns it into rollerSnowactive for the snow roller stage.
/// </summary>
public class PlayUI : MonoBehaviour {

	public static int rollerSnowactive;
	public static int rollerON;
	public static int CrawlerForwardAnim;
	public static int CrawlerBackAnim;

	// Use this for initialization
	void Start () {
		// Statics outlive a scene reload, so they are reset here.
		rollerSnowactive = 0;
		rollerON = 0;
		CrawlerForwardAnim = 0;
		CrawlerBackAnim = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (rollerON == 1) {
			rollerSnowactive = 1;
			rollerON = 0;
		}
	}

	// The buttons of the GamePlay panels: replay this level, or pick the next one in the menu.
	public void OnRestartClick () {
		MainMenu.restart = 1;
		Application.LoadLevel("MainMenu");
	}

	public void OnNextClick () {
		MainMenu.nextLevel = 1;
		Application.LoadLevel("MainMenu");
	}
}
