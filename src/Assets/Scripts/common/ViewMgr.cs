/*
 * Keeps one live instance per view name in a shared dictionary. ShowView loads
 * Resources/View/<name> the first time, or again after the stored instance was destroyed. It then
 * hides any listed views, activates the view, calls OnInitUI only on that first showing and OnShow
 * on every showing, and finally tells the listener. HideView runs OnHide and then deactivates the
 * view. The listener's Succeed can receive null when the prefab has no BaseUI.
 */
using UnityEngine;
using System.Collections.Generic;

// Shows and hides the views: each prefab Resources/View/<name> is instantiated once, named after the view and kept.
public class ViewMgr
{
    public interface IShowViewListener
    {
        void Succeed(BaseUI view);
        void Failure();
    }

    private static ViewMgr mInstance;
    public static ViewMgr Instance
    {
        get
        {
            if (mInstance == null) mInstance = new ViewMgr();
            return mInstance;
        }
    }

    private Dictionary<string, GameObject> mViews = new Dictionary<string, GameObject>();

    public void ShowView(string viewName, List<string> hideViewList = null, IShowViewListener listener = null, bool createAndShow = false)
    {
        GameObject go;
        // A destroyed instance compares equal to null, so it counts as a first showing: it is
        // loaded again and gets OnInitUI again.
        bool first = !mViews.TryGetValue(viewName, out go) || go == null;
        if (first)
        {
            GameObject prefab = Resources.Load<GameObject>("View/" + viewName);
            if (prefab == null)
            {
                if (listener != null) listener.Failure();
                return;
            }
            prefab.SetActive(false); // registered before its Awake, which may hide it again
            go = Object.Instantiate(prefab);
            prefab.SetActive(true);
            go.name = viewName;
            mViews[viewName] = go;
        }
        // Hiding comes before activation, so listing viewName itself hides it and then shows it
        // again at once.
        if (hideViewList != null) foreach (string hide in hideViewList) HideView(hide);
        go.SetActive(true);
        BaseUI view = go.GetComponent<BaseUI>();
        if (view != null)
        {
            view.viewName = viewName;
            if (first) view.OnInitUI();
            view.OnShow();
        }
        if (listener != null) listener.Succeed(view);
    }

    public void HideView(string viewName)
    {
        GameObject go;
        // Views that are unknown or already inactive are skipped, so OnHide never runs twice in a
        // row for one view.
        if (!mViews.TryGetValue(viewName, out go) || go == null || !go.activeSelf) return;
        BaseUI view = go.GetComponent<BaseUI>();
        if (view != null) view.OnHide();
        go.SetActive(false);
    }
}
