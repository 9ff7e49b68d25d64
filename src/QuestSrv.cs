using System;
using System.Collections;
using UnityEngine;
using LitJson;

public class QuestSrv : Service<QuestEntity> {

    public void LoadAll<T>(Action<T> success, Action<WWW, float> progress = null)
        where T : class, IList, new()
    {
        Service<QuestEntity>.Config config = new Service<QuestEntity>.Config(
            apiPath: "/card/getall/",
            stubPath: "Json/quest_master",
            env: 1/*local json*/);
        Request<T>(config, null, success, progress);
    }

    protected override void Parse<T>(IDictionary result, Action<T> success)
    {
        if (success != null)
        {
            IList list = Utils.GetList<QuestEntity>(result["data"] as IList);
            Debug.Log("Succ :" + list.Count);
            success((T)(object)list);
        }
    }
}
