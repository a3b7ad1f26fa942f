// Stand-in for Microsoft.Xna.Framework.GamerServices, the console's sign-in service, which
// MonoGame lacks. It is not rebuilt: once GamerServicesDispatcher.Update() has run with a
// GamerServicesComponent in the game, one local, offline profile is signed in as player one.
// Only the types and members that the games call are here.
using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        internal static bool initialized;

        public GamerServicesComponent(Game game) : base(game) { }

        // Runs only when the component is in the game's Components as the game initializes.
        public override void Initialize()
        {
            initialized = true;
            base.Initialize();
        }
    }

    public static class GamerServicesDispatcher
    {
        public static void Update()
        {
            if (GamerServicesComponent.initialized && Gamer.SignedInGamers.one == null)
                Gamer.SignedInGamers.one = new SignedInGamer();
        }
    }

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; protected set; }
    }

    public class SignedInGamerCollection
    {
        internal SignedInGamer one;

        // Only player one is ever signed in; the others stay null.
        public SignedInGamer this[PlayerIndex index]
        {
            get { return index == PlayerIndex.One ? one : null; }
        }
    }

    public class SignedInGamer : Gamer
    {
        internal SignedInGamer()
        {
            Gamertag = Environment.UserName;
        }

        public bool IsSignedInToLive { get { return false; } }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
        public GameDefaults GameDefaults { get; } = new GameDefaults();

        public GamerProfile GetProfile()
        {
            return new GamerProfile();
        }
    }

    /// <summary>
    /// An offline profile: no privileges.
    /// </summary>
    public class GamerPrivileges
    {
        public bool AllowCommunication { get; }
        public bool AllowOnlineSessions { get; }
        public bool AllowProfileViewing { get; }
        public bool AllowPurchaseContent { get; }
        public bool AllowTradeContent { get; }
        public bool AllowUserCreatedContent { get; }
    }

    public class GameDefaults
    {
        public bool AccelerateWithButtons { get; }
        public bool AutoAim { get; }
        public bool AutoCenter { get; }
        public bool BrakeWithButtons { get; }
        public float ControllerSensitivity { get; }
        public int GameDifficulty { get; }
        public bool InvertYAxis { get; }
        public bool ManualTransmission { get; }
        public bool MoveWithRightThumbStick { get; }
        public int RacingCameraAngle { get; }
    }

    public class GamerProfile
    {
        public int GamerScore { get; }
        public int GamerZone { get; }
        public string Motto { get; } = "";
        public RegionInfo Region { get; } = RegionInfo.CurrentRegion;
        public float Reputation { get; }
        public int TitlesPlayed { get; }
        public int TotalAchievements { get; }

        /// <summary>
        /// A new stream over the blank placeholder picture copied beside the program.
        /// </summary>
        public Stream GetGamerPicture()
        {
            return File.OpenRead(Path.Combine(AppContext.BaseDirectory, "gamerpicture.png"));
        }
    }
}
