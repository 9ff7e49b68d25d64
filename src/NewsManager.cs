/*
 * Shows a popup that lists news entries. Show finds a NewsManager object in the scene or
 * instantiates the Popup/News prefab, and caches its component in a static field. Start wires the
 * close button to Hide and requests the news, and LoadNews turns the reply into a stack of labels
 * inside the scroll view. Hide destroys the popup and clears the cache, so the next Show builds it
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewsManager : MonoBehaviour {
    [SerializeField] private UIScrollView scrollView;
    [SerializeField] private UIGrid table;
    [SerializeField] private UILabel itemNews;
    [SerializeField] private GUIButton btClose;
    
    private static NewsManager _instance;

    /// <summary>
    /// Runs once per popup instance, so each Show after a Hide issues a new news request; the empty
    /// delegate ignores download progress.
    /// </summary>
    void Start() {
        btClose.onClick = delegate() {
            Hide();
        };
        HttpHandle.LoadNews(LoadNews, delegate(WWW arg1, float arg2) { });

    }

    void Update() {

    }

    public static void Show() {
        if (_instance == null) {
            GameObject go = GameObject.Find("NewsManager");
            if (go == null) {
                go = (GameObject)Instantiate(Resources.Load("Popup/News"));
            }
            if (go == null) {
                Debug.LogError("NewsManager object not found!");
            }

            go.name = "NewsManager";
            _instance = go.GetComponent<NewsManager>();
        }
        // Reset on every call, including when the popup is already cached.
        _instance.transform.localPosition = Vector3.zero;
        _instance.transform.localScale = Vector3.one;
    }

    public static void Hide() {
        if (_instance != null) {
            Destroy(_instance.gameObject);
            _instance = null;
        }
    }

    private void LoadNews(List<NewsEnity> data) {
        // Each label is placed at x -574, and y grows by the label's height plus 50. Example:
        // labels 100 and 60 tall land at y 0 and 150, leaving position.y at 260.
        Vector3 position = new Vector3(-574, 0, 0);

        for (int i = 0; i < data.Count; i++) {
            UILabel item = (UILabel)Instantiate(itemNews);
            item.text = GetSplitOfString(data[i]);
            item.transform.parent = this.table.transform;
            item.transform.localPosition = position;
            item.transform.localScale = Vector3.one;
            // The collider is made 50 taller than the label, matching the 50-unit gap added to y
            // below.
            item.GetComponent<BoxCollider>().size = item.localSize + new Vector2(0, 50);
            position.y += item.localSize.y + 50;
        }
        // Totals under 640 drag the view by -100; larger totals drag by the full stacked height.
        if (position.y < 640) {
            scrollView.SetDragAmount(0, -100, false);
            scrollView.Drag();
        } else {
            scrollView.SetDragAmount(0, position.y, false);
            scrollView.Drag();
        }
    }

    private string GetSplitOfString(NewsEnity info) {
        // Puts the title and date in a colour tag closed by [-] on the first line, with the
        // content on the next line.
        return string.Format("[FFA824]{0} ({1})[-]\n{2}", info.title, info.date, info.content);
    }
}
