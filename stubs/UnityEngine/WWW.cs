// Stand-in for UnityEngine's legacy WWW: reads file: URLs synchronously, so it is done at once.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Only file: URLs load; any other URL sets error instead of downloading.
    /// </summary>
    public class WWW : IDisposable
    {
        public bool isDone => true;
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text { get; private set; } = "";

        public WWW(string url)
        {
            if (!url.StartsWith("file:")) { error = "unsupported URL: " + url; return; }
            string path = url.Substring(5).TrimStart('/');
            if (!(path.Length > 1 && path[1] == ':')) path = "/" + path;
            if (!File.Exists(path)) { error = "file not found: " + path; return; }
            bytes = File.ReadAllBytes(path);
            text = File.ReadAllText(path);
        }

        public void Dispose() { }
    }
}
