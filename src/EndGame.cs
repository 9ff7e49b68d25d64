/*
 * Drives the result screen: on Start it clears the music, hides the menu header and, by the loaded
 * scene name Victory, Defeat or Draw, reports the outcome to GameManager and queues the matching
 * song before playing. A victory over an event boss not yet completed then claims its award from
 * the server and loads the EventReward scene.
 */
using UnityEngine;

public class EndGame : MonoBehaviour
{
    private float loadingCountdown = 0;

    public GUISkin guiSkin;
    public GUISkin guiSkin960;

    public void Start()
    {
        AudioManager audioMgr = AudioManager.Instance;
        audioMgr.ClearPlayList();

        MenuManager.Instance.HideHeader();

        if (Application.loadedLevelName == "Victory")
        {
            // AddAward runs only as the callback once the victory has been reported.
            GameManager.EndGameVictory(() =>
            {
                AddAward();
            });
            audioMgr.AddSongToPlayList("Victory");
        }
        else if (Application.loadedLevelName == "Defeat")
        {
            GameManager.EndGameLoss(false);
            audioMgr.AddSongToPlayList("Failure");
        }
        else if (Application.loadedLevelName == "Draw")
        {
            GameManager.EndGameDraw();
            audioMgr.AddSongToPlayList("Failure");
        }

        audioMgr.Play();
    }

    private void AddAward()
    {
        // The award is claimed only for an event boss with event_id above zero and not yet
        // completed; otherwise the player stays on this screen.
        if (GameManager.selectedBoss != null &&
            GameManager.selectedBoss.event_id > 0 &&
            GameManager.selectedBoss.completed == 0)
        {
            HttpHandle.User.UpdateAward(GameManager.selectedBoss.award_id, (rst) =>
            {
                Debug.Log("claimed " + rst);
                this.RefreshUserStt();
            });
        }
    }

    private void RefreshUserStt()
    {
        // Counts one more available boss locally, then refreshes login data without a callback
        // before the scene change.
        GameManager.curBossAvailable++;
        GameManager.LoginRefresh(null);
        // The boss's chest: the reward screen tells the server the boss is done.
        GameManager.LoadScene("EventReward");
    }

    void OnLogin()
    {
    }

    public void Update()
    {
    }

    public void OnGUI()
    {
    }
}
