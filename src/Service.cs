using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Base for services that run web requests on HttpHandle coroutines and decode JSON replies
/// carrying a "status" field.
/// </summary>
public abstract class Service : IDisposable
{
    protected Service()
    {
    }

    #region load json
    /// <summary>
    /// The argument is a Resources path, not JSON text. Any failure, such as a missing asset or bad
    /// JSON, is logged and yields an empty new T.
    /// </summary>
    public static T FromJson<T>(string jsonString) where T : class, new()
    {
        TextAsset textAsset = null;

        try
        {
            textAsset = Resources.Load<TextAsset>(jsonString);
            return JsonMapper.ToObject<T>(textAsset.text);
        }
        catch (System.Exception e)
        {
            Debug.LogErrorFormat("Error Json convert : [{0}], {1}", textAsset, e);
        }
        return new T();
    }

    #endregion

    protected void Request<T>(string postUrl, Action<T> success, Action<WWW, float> progress = null)
    {
        HttpHandle.Instance.StartCoroutine(_Request<T>(postUrl, null, success, progress));
    }

    protected void Request<T>(string postUrl, Action<IDictionary, Action<T>> parser, Action<T> success, Action<WWW, float> progress = null)
    {
        HttpHandle.Instance.StartCoroutine(_Request<T>(postUrl, parser, success, progress));
    }

    protected abstract void Parse<T>(IDictionary result, Action<T> success);

    /// <summary>
    /// The reported percentage is eased, not measured: each frame it closes a deltaTime*2 share of
    /// the gap to 1, about 3.3% at 60 fps.
    /// </summary>
    protected IEnumerator _Request<T>(string postUrl, Action<IDictionary, Action<T>> parser, Action<T> success, Action<WWW, float> progress)
    {
        using (WWW www = new WWW(postUrl))
        {
            Debug.Log("url: " + postUrl);
            if (progress != null)
            {
                float percent = 0;
                while (www.progress <= 1 && !www.isDone)
                {
                    percent = Mathf.Lerp(percent, 1, Time.deltaTime * 2);
                    progress(www, percent);
                    yield return 0;
                }
            }
            yield return www;

            if (www.error == null)
            {
                string text = www.text;
                Debug.Log("DATA: " + www.text);
                // A body that is not a JSON object makes jsonData null, and the next line throws.
                IDictionary jsonData = MiniJSON.JsonDecode(text) as IDictionary;

                // Only a status of exactly "success" is parsed; any other status is reported as
                // 404.
                if (jsonData["status"].Equals("success"))
                {
                    // An explicit parser takes precedence over the subclass Parse.
                    if (parser != null)
                        parser(jsonData, success);
                    else
                        Parse<T>(jsonData, success);
                }
                else
                {
                    HttpHandle.Instance.HandlerErr(404);
                }
            }
            else
            {
                Debug.Log("ERROR: " + www.error);
                MessageBox.Show(MessageBox.MessageType.OK, "SERVER ERROR", www.error);
            }
        }
    }

    public void Request(string postUrl, Action<string> success)
    {
        HttpHandle.Instance.StartCoroutine(_Request(postUrl, success));
    }

    private IEnumerator _Request(string postUrl, Action<string> success)
    {
        WWW www = new WWW(postUrl);
        yield return www;
        HeaderMenu.DisplayServerMessage(false);

        if (www.error == null)
        {
            www.Dispose();
            // The body is ignored; success always receives the literal "ok".
            success("ok");
        }
        else
        {
            MessageBox.Show(MessageBox.MessageType.OK, "SERVER ERROR", www.error);
        }
    }

    /// <summary>
    /// Joins values only, each prefixed by "/", and ignores keys. For example, {a:"1", b:"2"} gives
    /// "/1/2". Order follows Dictionary enumeration.
    /// </summary>
    protected string GetFormData(Dictionary<string, string> data)
    {
        string str = string.Empty;

        foreach (string key in data.Keys)
        {
            str += "/" + data[key];
        }

        return str;
    }

    #region IDisposable

    protected void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);

        GC.Collect();
    }

    #endregion
}


/// <summary>
/// M is the row type built from CSV stub lines.
/// </summary>
public abstract class Service<M> : Service where M : class, new()
{
    /// <summary>
    /// Config casts its int env to this enum: 0 Production, 1 StubFile, 2 StubCsv, 3 Standalone.
    /// </summary>
    public enum Environment { Production, StubFile, StubCsv, Standalone }

    public struct Config
    {
        public readonly string apiPath;
        public readonly string stubPath;
        public readonly Environment env;

        public Config(string apiPath, string stubPath, int env)
        {
            this.apiPath = apiPath;
            this.stubPath = stubPath;
            this.env = (Environment)env;
        }
    }

    /// <summary>
    /// successCallback is invoked without a null check, so stub configs need a callback. Standalone
    /// returns false here.
    /// </summary>
    private bool UseStub<T>(Config cf, Action<T> successCallback = null)
        where T : class, IList, new()
    {
        if (cf.env == Environment.StubFile)
        {
            var json = FromJson<T>(cf.stubPath);
            successCallback(json);
            return true;
        }
        if (cf.env == Environment.StubCsv)
        {
            var json = FromCsv<T>(cf.stubPath);
            successCallback(json);
            return true;
        }
        return false;
    }

    #region load stub csv

    /// <summary>
    /// The first line holds field names of M, and each later line is one row. Cells split on bare
    /// commas with no quoting, so a comma inside a value shifts the columns.
    /// </summary>
    public static T FromCsv<T>(string jsonString) where T : IList, new() 
    {
        TextAsset textAsset = null;

        try
        {
            textAsset = Resources.Load<TextAsset>(jsonString);
            var csv = textAsset.text.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            var header = csv[0].Split(new string[] { "," }, StringSplitOptions.None);
            IList<object> objs = new List<object>();
            for (var i = 1; i < csv.Length; i++)
            {
                var body = csv[i].Split(new string[] { "," }, StringSplitOptions.None);
                var obj = CsvToObject<M>(header, body);
                objs.Add(obj);
            }
            // Rows are turned into T by a round trip through JSON.
            var json = JsonMapper.ToJson(objs);
            return JsonMapper.ToObject<T>(json);
        }
        catch (System.Exception e)
        {
            Debug.LogErrorFormat("Error Json convert : [{0}], {1}", textAsset, e);
        }
        return new T();
    }

    public static T CsvToObject<T>(string[] header, string[] body) where T : class, new()
    {
        var properties = new Dictionary<string, object> ();
        for (var h = 0; h < header.Length; h++)
        {
            // Every header must name a public field of T; an unknown name makes GetField return
            // null and the whole load yields an empty list.
            if (typeof(T).GetField(header[h]).FieldType == typeof(int))
            {
                int toInt = 0;
                // An unparsable int cell becomes 0, so "" gives 0. A row with fewer cells than the
                // header throws.
                if (int.TryParse(body[h], out toInt))
                {
                    properties.Add(header[h], toInt);
                }
                else
                {
                    properties.Add(header[h], 0);
                }
            } 
            else
            {
                properties.Add(header[h], body[h]);
            }
        }
        var json = JsonMapper.ToJson(properties);
        return JsonMapper.ToObject<T>(json);
    }

    #endregion

    protected void Request<T>(
        Config config,
        Action<IDictionary, Action<T>> parser,
        Action<T> success,
        Action<WWW, float> progress = null)
        where T : class, IList, new()
    {
        // Any non-Production env tries a stub first, and only the two stub kinds return early.
        if ((config.env != Environment.Production)
        && UseStub(config, success)) { return; }
        HttpHandle.Instance.StartCoroutine(_Request(GameManager.wocUrl + config.apiPath, parser, success, progress));
    }
}
