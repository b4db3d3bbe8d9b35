// Stands in for the Unity player and the main scene: builds the scene's objects, runs frames and reads typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

static class Program
{
    const float TapY = 1760; // screen y over createPanel (world y 8)

    /// <summary>
    /// Options come in pairs, and every option except --debug takes the next word. Any unknown
    /// option, missing value or bad value returns 2: "--seed x", or "--save" as the last word,
    /// whose value is then "". The method returns 0 on "quit", at end of input, or once the game
    /// requests a quit.
    /// </summary>
    static int Main(string[] args)
    {
        // With the invariant culture, float.Parse of "0.5" in commands and printed numbers such as
        // "fill=0.50" do not depend on the machine's locale.
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        string save = "save";
        bool debug = false;
        int seed = 1;
        var shares = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i], v = i + 1 < args.Length ? args[i + 1] : "";
            if (a == "--debug") { debug = true; continue; }
            // The value is skipped before it is checked, so a bad value never gets read as the
            // next option.
            i++;
            if (a == "--save" && v != "") save = v;
            else if (a == "--launch") Engine.LaunchParam = v;
            else if (a == "--share" && v.Contains('=')) shares.Add(v);
            else if (a == "--seed" && int.TryParse(v, out int n)) seed = n;
            else { Console.Error.WriteLine("usage: player [--save DIR] [--launch PARAM] [--share KEY=VALUE]... [--debug] [--seed N]"); return 2; }
        }
        Directory.CreateDirectory(save);
        // GetFullPath makes the save folder absolute, resolved against the current directory.
        Engine.PersistentDataPath = Path.GetFullPath(save);
        foreach (string s in shares)
        {
            // The split is at the first '=', so "a=b=c" shares key "a" with value "b=c". The
            // argument loop only accepts values that contain '='.
            int eq = s.IndexOf('=');
            Engine.Share(s.Substring(0, eq), s.Substring(eq + 1));
        }
        Engine.Seed(seed);

        // Every object in the scene exists before EndScene wakes the scripts, so Awake and
        // OnEnable can see the whole scene whatever the creation order.
        Engine.BeginScene();
        BuildScene(debug);
        // Guard prints a failure in EndScene, and commands are still read afterward.
        Guard(Engine.EndScene);

        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            // The quit command returns straight away, without stepping a frame.
            if (w[0] == "quit") break;
            // A bad number such as "wait x" prints "error: FormatException: ..." and the loop goes
            // on to the next line.
            Guard(() => Run(w, line));
        }
        return 0;
    }

    static void Guard(Action a)
    {
        // GetBaseException reports the innermost exception instead of a wrapper.
        try { a(); } catch (Exception e) { e = e.GetBaseException(); Console.WriteLine($"error: {e.GetType().Name}: {e.Message}"); }
    }

    // ---- scene ----

    static GameObject Add(string name, string tag = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// Each object is named after its component type, so Add&lt;Board&gt;() gives "Board". Commands
    /// find objects by these names.
    /// </summary>
    static T Add<T>(string tag = null) where T : Component => Add(typeof(T).Name, tag).AddComponent<T>();

    static void BuildScene(bool debug)
    {
        Add<AdManager>();
        Add<SaveData>();
        Add<GameLogic>().debug = debug;
        Add<GoogleAnalyticsV4>();
        var res = Add<InitResources>();
        // Every public field of InitResources must be an array. Fields whose names begin with
        // numberSprites get 10 elements named "0".."9"; these one-character names let the screen
        // read digit strips. Any other field gets 24 elements, for example
        // audioClips0..audioClips23, so Audio_Type.stoneFall (10) plays "audioClips10".
        foreach (var f in typeof(InitResources).GetFields())
        {
            bool digits = f.Name.StartsWith("numberSprites");
            var arr = Array.CreateInstance(f.FieldType.GetElementType(), digits ? 10 : 24);
            for (int i = 0; i < arr.Length; i++)
                arr.SetValue(Placeholder(f.FieldType.GetElementType(), digits ? i.ToString() : f.Name + i), i);
            f.SetValue(res, arr);
        }
        Add<AudioManager>().gameObject.AddComponent<AudioSource>();
        var ex = Add<ExchangeAward>();
        // Only the GameObject fields are filled, each from "Prefab/" plus the field name.
        foreach (var f in typeof(ExchangeAward).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            f.SetValue(ex, Resources.Load<GameObject>("Prefab/" + f.Name));
        Add<CreateGold>();
        Add<GetProbability>();
        Add<RewardManager>();
        Add<GradeControl>();
        Add<PlayerAnimator>().gameObject.AddComponent<Animator>();
        Add<Board>().gameObject.AddComponent<Animator>();
        Add<Basket>("basket").gameObject.AddComponent<MeshCollider>();
        var newBasket = Add<NewBasket>();
        // The extra basket is a child that stays inactive until ShowBasket, so "show NewBasket"
        // lists it only while it is shown.
        newBasket.basket = Add("newBasket");
        newBasket.basket.transform.parent = newBasket.transform;
        newBasket.basket.SetActive(false);
        Add<MeteoroliteManager>();
        Add<PlayerManager>();
        Add("shakePanel", "shakePanel").AddComponent<ShakePlatform>();
        // Each trigger script gets a MeshCollider, so the enter, exit and collide commands can
        // address it by its type name.
        Trigger<FormDownCollider>();
        Trigger<BasketCollider>();
        Trigger<DestroyGoldPanel>();
        Trigger<BasketColliderDestroy>();
        Trigger<AtPanel>();
        Trigger<AtPanelCollderObject>();
        Trigger<BorderDwon>();
        Trigger<CoinStayCollider>();
        Trigger<Board_Stay>();
        var panel = Add("createPanel");
        panel.AddComponent<MeshCollider>();
        // The panel is placed at world y 8 and made 12 units wide, under the tap row set by TapY.
        panel.transform.position = new Vector3(0, 8, 3);
        panel.transform.localScale = new Vector3(12, 1, 1);
        var cam = Add("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        Add("Canvas");
        Add("_Loading_Start", "_Loading_Start");
        Add("Canvas_getCount", "Canvas_getCount");
        Add<GameManager>();
    }

    static void Trigger<T>() where T : MonoBehaviour => Add<T>().gameObject.AddComponent<MeshCollider>();

    /// <summary>
    /// Any element type other than Sprite, AudioClip or Texture is loaded as PhysicMaterial.
    /// </summary>
    static object Placeholder(Type t, string name) =>
        t == typeof(Sprite) ? Resources.Load<Sprite>(name) : t == typeof(AudioClip) ? Resources.Load<AudioClip>(name)
        : t == typeof(Texture) ? Resources.Load<Texture>(name) : (object)Resources.Load<PhysicMaterial>(name);

    // ---- commands ----

    static void Run(string[] w, string line)
    {
        string arg = w.Length > 1 ? w[1] : null;
        switch (w[0])
        {
            case "wait":
                // Seconds are turned into whole frames: "wait 1" at FrameTime 0.02 gives 50 steps.
                // Math.Round rounds halves to even, so "wait 0.01" gives 0 steps and "wait 0.03"
                // gives 2.
                int n = (int)Math.Round(float.Parse(arg) / Engine.FrameTime);
                for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Step();
                return;
            case "show":
                var go = arg == null ? null : FindPath(arg);
                if (arg != null && go == null) Console.WriteLine($"show: {arg} not found");
                else if (go != null && !go.activeInHierarchy) Console.WriteLine($"show: {arg} inactive");
                else foreach (string l in go != null ? Lines(go, "") : Merge(Engine.Roots.Where(r => r.activeSelf).Select(r => Lines(r, "")))) Console.WriteLine(l);
                return;
            case "tap":
                // MouseDown lasts for the single step after the break, because Step clears it.
                // Touches are only set for two or more fingers, all at the same point with
                // fingerIds 0..n-1.
                Engine.MousePosition = new Vector3(float.Parse(arg), TapY, 0);
                Engine.MouseDown = true;
                int fingers = w.Length > 2 ? int.Parse(w[2]) : 1;
                if (fingers >= 2)
                    Engine.Touches = Enumerable.Range(0, fingers).Select(i => new Touch { fingerId = i, position = new Vector2(float.Parse(arg), TapY), phase = TouchPhase.Began }).ToList();
                break;
            case "swipe":
                if (w.Length < 3) goto default;
                // A swipe takes two frames: a Began touch at the first x, then an Ended touch at
                // the second x, both with fingerId 0.
                foreach (var (x, phase) in new[] { (w[1], TouchPhase.Began), (w[2], TouchPhase.Ended) })
                {
                    Engine.Touches = new List<Touch> { new Touch { position = new Vector2(float.Parse(x), TapY), phase = phase } };
                    Engine.Step();
                }
                return;
            case "click":
                var b = FindPath(arg);
                var btn = b == null ? null : b.GetComponent<Button>();
                if (b == null) Console.WriteLine($"click: {arg} not found");
                else if (btn == null || !b.activeInHierarchy || !btn.enabled || !btn.interactable) Console.WriteLine($"click: {arg} not clickable");
                else Guard(btn.onClick.Invoke);
                break;
            case "enter": case "exit": case "collide":
                if (w.Length < 3) goto default;
                // physics reports only objects whose collider is enabled (BasketCollider disables a caught coin's)
                GameObject o = All().FirstOrDefault(g => g.name == w[1] && g.activeInHierarchy && g.GetComponent<Collider>() is Collider k && k.enabled),
                    c = Find(w[2], true) ?? Find(w[2], false);
                if (o == null || c == null) { Console.WriteLine($"{w[0]}: {(o == null ? w[1] : w[2])} not found"); break; }
                var oc = o.GetComponent<Collider>();
                var cc = c.GetComponent<Collider>();
                if (cc == null) { Console.WriteLine($"{w[0]}: {w[2]} has no collider"); break; }
                // Each side is sent the other side's collider, wrapped in a Collision for
                // "collide". Each send is guarded on its own, so a failure on one side still lets
                // the other run.
                if (w[0] == "collide")
                {
                    Guard(() => Engine.SendMessage(c, "OnCollisionEnter", new Collision(oc)));
                    Guard(() => Engine.SendMessage(o, "OnCollisionEnter", new Collision(cc)));
                }
                else
                {
                    string m = w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                    Guard(() => Engine.SendMessage(c, m, oc));
                    Guard(() => Engine.SendMessage(o, m, cc));
                }
                break;
            case "send":
                if (w.Length < 3) goto default;
                var t = Find(w[1], true) ?? Find(w[1], false);
                if (t == null) { Console.WriteLine($"send: {w[1]} not found"); break; }
                // Everything after the method name becomes one string argument, so "send X M 2 3"
                // passes "2 3" and only one-parameter methods named M can match.
                // Engine.SendMessage converts that string to the parameter type.
                object[] sa = w.Length > 3 ? new object[] { string.Join(" ", w.Skip(3)) } : new object[0];
                Guard(() => Engine.SendMessage(t, w[2], sa));
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Engine.Step();
    }

    // ---- finding ----

    static IEnumerable<GameObject> All() => Engine.Roots.SelectMany(Tree);

    static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (var c in Tree(go.transform.GetChild(i).gameObject)) yield return c;
    }

    static GameObject Find(string name, bool active) => All().FirstOrDefault(g => g.name == name && (!active || g.activeInHierarchy));

    /// <summary>
    /// The first segment prefers a root, active before inactive, and falls back to any object by
    /// name. Later segments only look at direct children, preferring active ones. null comes back
    /// as soon as a segment is missing.
    /// </summary>
    static GameObject FindPath(string path)
    {
        string[] p = path.Split('/');
        var go = Engine.Roots.Where(r => r.name == p[0]).OrderBy(r => r.activeSelf ? 0 : 1).FirstOrDefault()
            ?? Find(p[0], true) ?? Find(p[0], false);
        for (int i = 1; i < p.Length && go != null; i++)
            go = Enumerable.Range(0, go.transform.childCount).Select(k => go.transform.GetChild(k).gameObject)
                .Where(c => c.name == p[i]).OrderBy(c => c.activeSelf ? 0 : 1).FirstOrDefault();
        return go;
    }

    // ---- screen ----

    // Lines for go and its active subtree; a run of identical one-line siblings prints once with " xN".
    static List<string> Lines(GameObject go, string indent)
    {
        // Children that are not activeSelf are left out of the listing entirely.
        var kids = Enumerable.Range(0, go.transform.childCount).Select(k => go.transform.GetChild(k).gameObject).Where(c => c.activeSelf).ToList();
        string line = indent + go.name + Describe(go);
        // a digit strip: leaf children showing nothing or a one-character sprite " [7]"
        bool strip = kids.Count > 0 && kids.All(k => k.transform.childCount == 0 && (Describe(k) == "" || Describe(k).Length == 4));
        string digits = string.Concat(kids.Select(k => Describe(k).Trim(' ', '[', ']')));
        if (strip && digits.Length > 0) return new List<string> { line + " digits=" + digits };
        // Otherwise the node's line comes first, followed by each child's block indented two more
        // spaces.
        return Merge(kids.Select(k => Lines(k, indent + "  ")).Prepend(new List<string> { line }));
    }

    /// <summary>
    /// Only one-line blocks merge, and only into an equal line that itself ended a one-line block.
    /// Lines of multi-line blocks carry a run of 0. Blocks ["a"],["a"],["b","  c"],["c"] give "a
    /// x2","b","  c","c".
    /// </summary>
    static List<string> Merge(IEnumerable<List<string>> blocks)
    {
        var all = new List<string>();
        var runs = new List<int>();
        foreach (var b in blocks)
        {
            if (b.Count == 1 && all.Count > 0 && runs[^1] > 0 && all[^1] == b[0]) { runs[^1]++; continue; }
            all.AddRange(b);
            runs.AddRange(b.Select(_ => b.Count == 1 ? 1 : 0));
        }
        return all.Select((l, i) => runs[i] > 1 ? l + " x" + runs[i] : l).ToList();
    }

    /// <summary>
    /// Parts are appended in a fixed order: text, image (with fill when under 1, for example
    /// fill=0.25), raw image, sprite renderer, button state, true animator bools sorted by name,
    /// and a non-unit scale. The scale only appears on objects with a collider, for example
    /// createPanel's " scale=12,1,1".
    /// </summary>
    static string Describe(GameObject go)
    {
        var sb = new StringBuilder();
        var text = go.GetComponent<Text>();
        if (text != null && text.enabled) sb.Append($" \"{text.text}\"");
        var img = go.GetComponent<Image>();
        if (img != null && img.enabled)
        {
            sb.Append($" [{(img.sprite != null ? img.sprite.name : "")}]");
            if (img.fillAmount < 1) sb.Append($" fill={img.fillAmount:0.00}");
        }
        var raw = go.GetComponent<RawImage>();
        if (raw != null && raw.enabled) sb.Append($" [{(raw.texture != null ? raw.texture.name : "")}]");
        var sr = go.GetComponent<SpriteRenderer>();
        if (sr != null) sb.Append($" [{(sr.sprite != null ? sr.sprite.name : "")}]");
        var btn = go.GetComponent<Button>();
        if (btn != null) sb.Append(btn.enabled && btn.interactable ? " (button)" : " (button off)");
        var anim = go.GetComponent<Animator>();
        if (anim != null && Engine.TrueBools(anim).Any()) sb.Append(" {" + string.Join(",", Engine.TrueBools(anim)) + "}");
        var s = go.transform.localScale;
        if (go.GetComponent<Collider>() != null && (s.x != 1 || s.y != 1 || s.z != 1)) sb.Append($" scale={s.x},{s.y},{s.z}");
        return sb.ToString();
    }
}
