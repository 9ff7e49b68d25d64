/*
 * Builds endpoint URLs by appending path segments to GameManager.wocUrl and passes them to the
 * inherited Request methods. Calls that return data also pass a parse method, which reads the
 * response dictionary's "data" entry and casts the result to the caller's T before invoking the
 * callback. Update-style calls take an Action<string> instead. Most URLs embed
 * GameManager.Instance.player.id, so a player must be set before they are called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;


public class UserSrv : Service {

    public UserSrv(){

    }

    /// <summary>
    /// The id becomes the last path segment, so id 42 gives "/user/get/42". ParseOne then turns the
    /// "data" object into a UserEntity.
    /// </summary>
    public void GetById<T>(int id, Action<T> success) {
        string url = "/user/get/" + id;
        string addr = GameManager.wocUrl + url;
        Request<T>(addr, this.ParseOne<T>, success);
    }


    protected override void Parse<T>(IDictionary result, Action<T> success) {
        Debug.LogError(result);
        if (success != null) {
            IList list = Utils.GetList<UserEntity>(result["data"] as IList);
            object o = list; //这里有类型问题
            success((T) o);
        }
    }

    /// <summary>
    /// Nothing is parsed when success is null. T must be a type that the UserEntity built by
    /// Utils.GetObject can be cast to.
    /// </summary>
    protected void ParseOne<T>(IDictionary result, Action<T> success) {
        if (success != null) {
            object obj = Utils.GetObject<UserEntity>(result["data"] as IDictionary);
            success((T)obj);
        }
    }


    public void UpdateEmail(string email, string pw, Action<string> success) {
        // The email is percent-escaped so characters such as "/" or "@" cannot split the path. The
        // password is sent as the GameManager.Md5Sum digest rather than as raw text.
        string url = string.Format("/user/update_email/{0}/{1}/{2}", Uri.EscapeDataString(email), GameManager.Md5Sum(pw), GameManager.Instance.player.id);
        string addr = GameManager.wocUrl + url;
        Request(addr, success);
    }

	public void GetFrame<T>(int user_id, Action<T> success) {
        string url = "/frame/get/" + user_id;
        string addr = GameManager.wocUrl + url;
        Request<T>(addr, this.ParseFrame<T>, success);
	}

    /// <summary>
    /// Collects each element's "frame_id" into a List&lt;string&gt;, so T must accept that list. If
    /// "data" is not a list, success is not called.
    /// </summary>
    private void ParseFrame<T>(IDictionary result, Action<T> success) {
        if (success != null) {
            IList frames = result["data"] as IList;
            if (frames != null) {
                IList ids = new List<string>();
                foreach (IDictionary dic in frames) {
                    ids.Add(dic["frame_id"]);
                }
                success((T)ids);
            }
        }
    }

    public void UpdateFrame(int frame, Action<string> success) {
        string url = string.Format("/user/update_frame/{0}/{1}", frame, GameManager.Instance.player.id);
        string addr = GameManager.wocUrl + url;
        Request(addr, success);        
    }

    public void AddFrame(int frame, Action<string> success) {
        string url = string.Format("/frame/add/{0}/{1}", frame, GameManager.Instance.player.id);
        string addr = GameManager.wocUrl + url;
        Request(addr, success);
    }

    public void UpdateAward(int awrad_id, Action<string> success) {
        string url = string.Format("/user/update_award/{0}/{1}", awrad_id, GameManager.Instance.player.id);
        string addr = GameManager.wocUrl + url;
        Request(addr, success);
    }

    public void UpdateQuestStatus(int event_id, int quest_id, Action<string> success) {
        // Here the player id comes first in the path, whereas the /user/ and /frame/ endpoints put
        // it last.
        string url = string.Format("/event_status/add/{0}/{1}/{2}", GameManager.Instance.player.id, event_id, quest_id);
        string addr = GameManager.wocUrl + url;
        Request(addr, success);
    }

    public void GetQuestStatus<T>(int event_id, int quest_id, Action<T> success) {
        string url = string.Format("/event_status/get/{0}/{1}/{2}", GameManager.Instance.player.id, event_id, quest_id);
        string addr = GameManager.wocUrl + url;
        Request<T>(addr, this.ParseQuestStatus<T>, success);
    }

    protected void ParseQuestStatus<T>(IDictionary result, Action<T> success) {
        if (success != null) {
        }
    }

    public void OpenQuest(int quest_id, Action<string> success) {
        string url = string.Format("/user/open_quest/{0}/{1}", quest_id, GameManager.Instance.player.id);
        string addr = GameManager.wocUrl + url;
        Request(addr, success);
    }
}
