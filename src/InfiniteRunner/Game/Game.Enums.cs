/*
 * Declares the game's shared enums for GUI clicks and states, game-over causes, missions,
 * power-ups, social achievements, sound effects and tutorial steps. None of them sets explicit
 * values, so each member's integer is its position counted from zero.
 */
namespace InfiniteRunner.Game
{
    public enum ClickType
    {
        StartGame,
        Stats,
        Store,
        EndGame,
        Restart,
        MainMenu,
        MainMenuRestart,
        Pause,
        Resume,
        ToggleTutorial,
        Missions,
        StorePurchase,
        StoreNext,
        StorePrevious,
        StoreTogglePowerUps,
        MainMenuFromStore,
        EndGameFromStore,
        Facebook,
        Twitter,
        Revive,
        EndGameFromRevive
    }

    public enum GUIState
    {
        MainMenu,
        InGame,
        EndGame,
        Store,
        Stats,
        Pause,
        Tutorial,
        Missions,
        Revive,
        InGameMissions,
        Inactive,
    }
   
    public enum GameOverType
    {
        Wall,
        JumpObstacle,
        DuckObstacle,
        Pit,
        Quit
    }

    /// <summary>
    /// Members come in runs of four per category, from novice up to a complete marker, with None
    /// last. Inserting a member shifts the integer of every later one.
    /// </summary>
    public enum MissionType
    {
        NoviceRunner,
        CompetentRunner,
        ExpertRunner,
        RunnerComplete,
        NoviceCoinCollector,
        CompetentCoinCollector,
        ExpertCoinCollector,
        CoinCollectorComplete,
        NovicePlayCount,
        CompetentPlayCount,
        ExpertPlayCount,
        PlayCountComplete,
        None
    }

    /// <summary>
    /// None has the value 4 and comes after the four real power-ups.
    /// </summary>
    public enum PowerUpTypes
    {
        DoubleCoin,
        CoinMagnet,
        Invincibility,
        SpeedIncrease,
        None,
    }

    public enum SocialAchievementID
    {
        ExpertRunner,
        ExpertCoinCollector,
        ExpertPlayer,
    }

    public enum SoundEffects
    {
        ObstacleCollisionSoundEffect,
        CoinSoundEffect,
        PowerUpSoundEffect,
        GameOverSoundEffect,
        GUITapSoundEffect,
    }
    
    public enum TutorialType
    {
        Jump,
        Slide,
        Strafe,
        Attack,
        Turn,
        GoodLuck
    }
}
