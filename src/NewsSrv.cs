using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewsSrv : Service {

    public void LoadAll<T>(Action<T> success, Action<WWW, float> progress = null)
    {
        string endpoint = "/news/getall";
        string postURL = GameManager.wocUrl + endpoint;
        Request<T>(postURL, success, progress);
    }

    protected override void Parse<T>(IDictionary result, Action<T> success)
    {
        if (success != null)
        {
            IList list = Utils.GetList<NewsEnity>(result["data"] as IList);
            Debug.Log("Succ :" + list.Count);
            success((T)(object)list);
        }
    }
}
