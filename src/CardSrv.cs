using System;
using System.Collections;
using UnityEngine;
using LitJson;

/// <summary>
/// Each LoadAll call picks its data source through the Config it builds. Parse then shapes the
/// response "data" array into T.
/// </summary>
public class CardSrv : Service<CardEntity> {

    public void LoadAll<T>(Action<T> success, Action<WWW, float> progress = null)
        where T : class, IList, new()
    {
        // env 2 is Environment.StubCsv, so cards come from the Text/card resource and the api path
        // is never requested.
        Service<CardEntity>.Config config = new Service<CardEntity>.Config(
            apiPath: "/card/getall/" + Language.selectedLanguage,
            stubPath: "Text/card",
            env: 2/*csv*/);
        Request<T>(config, Parse<T>, success, progress);
    }

    protected override void Parse<T>(IDictionary result, Action<T> success)
    {
        if (success != null)
        {
            IList list = Utils.GetList<CardEntity>(result["data"] as IList);
            Debug.Log("Succ :" + list.Count);
            success((T)(object)list);
        }
    }
}
