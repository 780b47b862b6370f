/*
 * Wraps Prime31's Google Play Games calls for one leaderboard: signing in, loading the player's
 * all-time score and this week's scores, posting scores and showing the leaderboard screen.
 * Results arrive through GPGManager events whose handlers fill currentPlayerScore and
 * friendsScore, so both keep their defaults until a callback has fired. A successful sign-in is
 * passed to onSignIn listeners before the player's score is requested.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;

public class LeaderboardsDirector : MonocleBehaviour
{
    private MainDirector mainDirector;
    [HideInInspector]
    public List<FriendScore> friendsScore;

    private string leaderBoardId = "YOUR_LEADERBOARD_ID";

    public event OnSignIn onSignIn;

    /// <summary>
    /// A value of -1 means no score has loaded yet.
    /// </summary>
    [HideInInspector]
    public long currentPlayerScore = -1;

    public void Init(MainDirector m)
    {
        mainDirector = m;
        BindEvents();
        SignIn();
        Initialize();
    }

    private void BindEvents()
    {
        GPGManager.authenticationSucceededEvent += OnSignIn;
    }

    private void OnSignIn(string s)
    {
        if(onSignIn != null)
            onSignIn(s);

        // Removing the handler before adding it keeps a single subscription however often sign-in
        // or GetFriendsScores runs.
        GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent -= OnPlayerScoreLoaded;
        GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent += OnPlayerScoreLoaded;
        PlayGameServices.loadCurrentPlayerLeaderboardScore(leaderBoardId, GPGLeaderboardTimeScope.AllTime, true);
    }

    public void SignIn()
    {
        if (!PlayGameServices.isSignedIn())
        {
            PlayGameServices.authenticate();
        }
        else
        {
            // The player is already signed in, so no authentication event will fire; the coroutine
            // runs the same OnSignIn path after a delay.
            StartCoroutine(DelayedLoginCallback()); ;
        }
    }

    public void GetFriendsScores()
    {
        GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent -= OnPlayerScoreLoaded;
        GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent += OnPlayerScoreLoaded;
        PlayGameServices.loadCurrentPlayerLeaderboardScore(leaderBoardId, GPGLeaderboardTimeScope.AllTime, true);

        GPGManager.loadScoresSucceededEvent -= OnScoresLoaded;
        GPGManager.loadScoresSucceededEvent += OnScoresLoaded;
        // Requests this week's scores, which OnScoresLoaded turns into the friendsScore list.
        PlayGameServices.loadScoresForLeaderboard(leaderBoardId, GPGLeaderboardTimeScope.ThisWeek, true, true);
    }

    private void OnPlayerScoreLoaded(GPGScore s)
    {
        currentPlayerScore = s.value;
    }

    private void OnScoresLoaded(List<GPGScore> s)
    {
        // The list is created on first use and cleared on later loads, so it holds only the latest
        // results.
        if (friendsScore == null)
        {
            friendsScore = new List<FriendScore>();
        }
        else
        {
            friendsScore.Clear();
        }

        for (int i = 0; i < s.Count; i++)
        {
            friendsScore.Add(new FriendScore(s[i].value, s[i].displayName));
        }
        
    }

    private IEnumerator DelayedLoginCallback()
    {
        // Waits a fixed 10 seconds before reading the local player id.
        yield return new WaitForSeconds(10);
        string playerId = string.Empty;
        playerId = PlayGameServices.getLocalPlayerInfo().playerId;
        OnSignIn(playerId);
    }

    public void PostScore(long n)
    {
        PlayGameServices.submitScore(leaderBoardId, n, string.Empty);
    }

    public void ShowLeaderboards()
    {
        if (!PlayGameServices.isSignedIn())
        {
            // This is a one-shot subscription: ActuallyShowLeaderBoards removes itself, so later
            // sign-ins don't reopen the leaderboard.
            GPGManager.authenticationSucceededEvent += ActuallyShowLeaderBoards;
            PlayGameServices.authenticate();
        }
        else
        {
            ActuallyShowLeaderBoards();
        }

    }

    private void ActuallyShowLeaderBoards(string s = "")
    {
        GPGManager.authenticationSucceededEvent -= ActuallyShowLeaderBoards;
        PlayGameServices.showLeaderboard(leaderBoardId);
    }


}

/// <summary>
/// Holds one loaded score with its display name.
/// </summary>
public class FriendScore
{
    public long score;
    public string name;

    public FriendScore(long s, string n)
    {
        score = s;
        name = n;
    }
}
