/*
 * The screen the game is on, kept in MainDirector.currentUI. NONE comes first: it is the default
 * of an unset oldUI, which panels compare with it before going back.
 */
public enum UI
{
    NONE,
    SPLASH,
    MAINMENU,
    JERSEY,
    NEWJERSEYUNLOCK,
    STARPLAYER,
    STARPLAYERDETAILS,
    STARPLAYERUNLOCK,
    STORE,
    SETTINGS,
    CREDITS,
    REWARDMENU,
    GAME,
    PAUSE,
    GAMECONTINUE,
    GAMEOVER
}
