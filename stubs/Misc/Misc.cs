// Stands in for small outside pieces: the Smart Levels Map progress manager (only constructed),
// the PyroParticles collision-handler interface, and marker types for namespaces the game only
// names in using directives (MiniJSON, Soomla.Store, Assets.Scripts, UnityStandardAssets.ImageEffects).
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
    public interface IMapProgressManager { }

    public class PlayerPrefsMapProgressManager : IMapProgressManager { }
}

namespace DigitalRuby.PyroParticles
{
    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, Collision c);
    }
}

namespace MiniJSON { public static class UsingOnlyMarker { } }

namespace Soomla.Store { public static class UsingOnlyMarker { } }

namespace Assets.Scripts { public static class UsingOnlyMarker { } }

namespace UnityStandardAssets.ImageEffects { public static class UsingOnlyMarker { } }
