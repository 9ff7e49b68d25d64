/*
 * Requests tower quest and award data from paths under GameManager.wocUrl and converts the reply's
 * data list into entity lists. LoadAll passes no parser, and Parse overrides the base service's
 * parser to build BossEntity lists. GetAward passes ParseAward explicitly to build AwardEntity
 * lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;


public class TowerQuestSrv : Service {

    public TowerQuestSrv() {

    }

    public void LoadAll<T>(Action<T> success, Action<WWW, float> progress = null) {
        // Example: player 7 with event 3 requests /tower_quest/get_all/7/3; with no positive event
        // id the last segment is empty, giving /tower_quest/get_all/7/.
        string url = string.Format("/tower_quest/get_all/{0}/{1}",GameManager.Instance.player.id,
                                                                    GameManager.event_id > 0 ? GameManager.event_id.ToString() : string.Empty);
        string addr = GameManager.wocUrl + url;
        Request<T>(addr, success);
    }

    protected override void Parse<T>(IDictionary result, Action<T> success) {
        if (success != null) {
            // The caller's T must be a type the list object can be cast to, or the cast throws
            // InvalidCastException.
            IList list = Utils.GetList<BossEntity>(result["data"] as IList);
            Debug.Log("Succ :" + list.Count);
            success((T) list);
        }
    }

    public void GetAward<T>(int id, Action<T> success) {
        string url = "/award/get/" + id;
        string addr = GameManager.wocUrl + url;
        Request<T>(addr, this.ParseAward<T>, success);
    }

    protected void ParseAward<T>(IDictionary result, Action<T> success) {
        if (success != null) {
            IList list = Utils.GetList<AwardEntity>(result["data"] as IList);
            Debug.Log("Succ :" + list.Count);
            success((T) list);
        }
    }
}
