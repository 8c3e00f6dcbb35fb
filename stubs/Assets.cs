// Stand-ins for the vehicle-camera asset (RCC), the GUI animation and cross-platform input assets,
// and the Play Games plugin, not those assets: only the types and namespaces the scripts name.
using UnityEngine;

public class RCCCarCameraConfig : MonoBehaviour
{
    public float height;
}

public class RCCCarCamera : MonoBehaviour
{
    public float height;
}

namespace GUIAnimator
{
}

namespace UnityStandardAssets.CrossPlatformInput
{
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public enum CommonStatusCodes
    {
    }

    public class PlayerStats
    {
    }

    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}
