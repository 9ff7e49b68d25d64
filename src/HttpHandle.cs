/*
 * Gives the rest of the game one static entry point to the server services. The quest, card and
 * news loaders each create a short-lived service inside a using block and start its LoadAll,
 * passing on the caller's callbacks. User, Event and TowerQuest instead keep one lazily built
 * service each in static fields, shared by every caller. Instance separately provides a scene
 * object carrying this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class HttpHandle : MonoBehaviour {

    private static HttpHandle instance;
    private static UserSrv _user;
    private static EventSrv _eventSrv;
    private static TowerQuestSrv _towerQuestSrv;


    /// <summary>
    /// Built on first read as a new GameObject named HttpHandle carrying this component; a
    /// destroyed component compares equal to null in Unity, so a later read builds a fresh one.
    /// </summary>
    public static HttpHandle Instance {
        get {
            if (instance == null) {
                GameObject go = new GameObject();
                go.name = "HttpHandle";
                instance = go.AddComponent<HttpHandle>();
            }

            return instance;
        }
    }

    public void HandlerErr(int errCode) { 

    }
    
    

    //Def Server
    public static void LoadAllQuests(System.Action<List<QuestEntity>> callBack, System.Action<WWW, float> progress) {
        using (QuestSrv questSrv = new QuestSrv()) {
            questSrv.LoadAll<List<QuestEntity>>(callBack, progress);
        }
    }

    /// <summary>
    /// Unlike the other loaders, this takes no result callback: the parsed list is written to
    /// GameManager.lstCardData, replacing whatever list was there.
    /// </summary>
    public static void LoadAllCard(System.Action<WWW, float> progress) {
        using (CardSrv cardSrv = new CardSrv()) {
            cardSrv.LoadAll<List<CardEntity>>(delegate(List<CardEntity> obj) {
                GameManager.lstCardData = obj;
            }, progress);
        }
    }

    public static void LoadNews(System.Action<List<NewsEnity>> callBack, System.Action<WWW, float> progress) {
        using (NewsSrv newsSrv = new NewsSrv()) {
            newsSrv.LoadAll<List<NewsEnity>>(callBack, progress);
        }
    }

    /// <summary>
    /// Each of the three service properties creates its service on first read, then returns that
    /// same instance to every caller.
    /// </summary>
    public static UserSrv User {
        get {
            if (_user == null) {
                _user = new UserSrv();
            }
            return _user;
        }
    }

    public static EventSrv Event {
        get {
            if (_eventSrv == null) {
                _eventSrv = new EventSrv();
            }
            return _eventSrv;
        }
    }

    public static TowerQuestSrv TowerQuest {
        get {
            if (_towerQuestSrv == null) {
                _towerQuestSrv = new TowerQuestSrv();
            }
            return _towerQuestSrv;
        }
    }
}
