/*
 * When a Player-tagged collider enters this trigger, the saved Level and Environment preferences
 * decide which level manager's static collide flag is set to 1. This object's BoxCollider is then
 * disabled, so the trigger fires no more.
 */
using UnityEngine;

public class Collide : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider col)
    {
      if (col.gameObject.tag == "Player")
        {
			print("PlayUI.rollerSnowactive " +PlayUI.rollerSnowactive);
			print("ON...." +EndPointCollide.flag);
            if (PlayerPrefs.GetInt("Level") == 1)
            {
               // In environment 1 both this block and the Level1City block below can run. Entering
               // with EndPointCollide.flag true sets two flags.
               if (PlayerPrefs.GetInt("Environment") == 1 && EndPointCollide.flag == true)
                {
                    Level2RollerWork.collide = 1;
					GetComponent<BoxCollider> ().enabled = false;
                }
                // Environment 4 works the same way: with rollerSnowactive at 1, both
                // Level1SnowRoller and Level1Snow are flagged.
                if (PlayerPrefs.GetInt("Environment") == 4 && PlayUI.rollerSnowactive == 1)
                {
					print("Collide true");
                    Level1SnowRoller.collide = 1;     
					GetComponent<BoxCollider> ().enabled = false;			
                }
               if (PlayerPrefs.GetInt("Environment") == 1)
                {
                    Level1City.collide = 1;
					GetComponent<BoxCollider> ().enabled = false;
                }
                if (PlayerPrefs.GetInt("Environment") == 3)
                {
                    GeberatePoint.collide = 1;
					GetComponent<BoxCollider> ().enabled = false;
                }
                if (PlayerPrefs.GetInt("Environment") == 4)
                {
                    Level1Snow.collide = 1;
					print("Level1Snow");
					GetComponent<BoxCollider> ().enabled = false;
                }


            }
            // Level 2 ignores Environment and always signals Lvl2ManageForestAgain.
            if (PlayerPrefs.GetInt("Level") == 2)
            {

				print("sasasas");
               Lvl2ManageForestAgain.collide = 1;
				GetComponent<BoxCollider> ().enabled = false;

            }
        }
    }
}
