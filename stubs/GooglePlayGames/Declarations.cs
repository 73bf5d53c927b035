// Stand-in declarations of the Play Games plugin types that src/GooglePlayGames and src/Com name;
// the plugin's native layer is not here, so they are empty.
namespace GooglePlayGames.Native.PInvoke
{
    internal class PlatformConfiguration { }
}

namespace GooglePlayGames.Native.Cwrapper
{
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { }
    public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
}
