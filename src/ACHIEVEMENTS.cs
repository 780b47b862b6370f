/*
 * The game's achievements. AchievementsDirector.achievementList gives each its Play Game Services
 * id, which is also the suffix of its GameStorage keys.
 */
public enum ACHIEVEMENTS
{
    FIRST_GOAL,
    GOALS_100,
    GOAL_FROM_THIRD_LINE,
    LOBBED_PASSES_5,
    GROUND_PASSES_10,
    FIRST_BLAZE,
    BLAZE_50,
    ALL_STAR_GAME,
    ALL_STAR_GAMES_10,
    SCORE_100_WITHOUT_STARS,
    SCORE_300_WITH_STARS,
    NEW_ENVIRONMENT,
    ALL_ENVIRONMENTS,
    LEVEL_10,
    LEVEL_20,
    LEVEL_30,
    FIRST_STAR_PLAYER,
    ALL_STAR_PLAYERS,
    ALL_JERSEYS
}
