/*
 * Keeps one Google Play Games connection alive across scenes. On Awake it keeps the first instance
 * and destroys later copies. If the user is not signed in, it activates the platform and starts
 * sign-in. It also lets other scripts show the leaderboard and report scores.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
    public class GoogleplayGS:MonoBehaviour{
    public static GoogleplayGS instance;
    private static Action<bool> pw;
    void Awake(){
        MakeSingleton();
        if(Social.localUser.authenticated){
        }
        else{
             PlayGamesPlatform.Activate();
            onConnectionResponse(PlayGamesPlatform.Instance.localUser.authenticated);
            Social.localUser.Authenticate((bool success) => {
                onConnectionResponse(success);
            });
        }
    }
    /// <summary>
    /// The first instance survives scene loads through DontDestroyOnLoad, so the static instance
    /// stays usable for ballColide's score reports.
    /// </summary>
    private void MakeSingleton(){  //to make shurit that thers is only one gp gs object on the scenes
         if(instance!=null){
            Destroy(gameObject);

         }
         else{
            instance = this;
            DontDestroyOnLoad(gameObject);
         }
    }

    void onConnectionResponse(bool authenticated){
        if(authenticated){
        }
        else{
        }
    }
    public void showLD(){
        if(Social.localUser.authenticated){
            Social.ShowLeaderboardUI();
        }
        else{
             PlayGamesPlatform.Activate();
            onConnectionResponse(PlayGamesPlatform.Instance.localUser.authenticated);
            Social.localUser.Authenticate((bool success) => {
                onConnectionResponse(success);
            });
            Social.ShowLeaderboardUI();
        }
    }
    public void reportScore(int score){
        // Posts the score to the leaderboard whose id is GPGdriff.leaderboard_score; the result is
        // only logged.
        Social.ReportScore(score,GPGdriff.leaderboard_score,(bool success)=>{
            Debug.Log("score has been reported by state :"+success);
        });
    }
}
