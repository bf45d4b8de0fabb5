using System;
using System.Collections.Generic;
using UnityEngine;

namespace TH
{
    /// <summary>
    /// The launch arguments: the URL-decoded name=value pairs of the query string of
    /// Application.absoluteURL (a web player's page). They are read again when that URL changes;
    /// ClearArguments drops them until then.
    /// </summary>
    public class Environment
    {
        private static Environment sInstance;

        protected string mURL;
        protected Dictionary<string, string> mArguments = new Dictionary<string, string>();

        public static Environment Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new Environment();
                }
                sInstance.ReadArguments();
                return sInstance;
            }
        }

        public int GetNumArguments()
        {
            return mArguments.Count;
        }

        public void ClearArguments()
        {
            mArguments.Clear();
        }

        /// <summary>The value of the argument, or null when it was not given.</summary>
        public string GetArgument(string name)
        {
            string value;
            mArguments.TryGetValue(name, out value);
            return value;
        }

        protected void ReadArguments()
        {
            string url = Application.absoluteURL ?? "";
            if (url == mURL)
            {
                return;
            }
            mURL = url;
            mArguments.Clear();
            int begin = url.IndexOf('?');
            if (begin < 0)
            {
                return;
            }
            int end = url.IndexOf('#', begin);
            string query = end < 0 ? url.Substring(begin + 1) : url.Substring(begin + 1, end - begin - 1);
            foreach (string pair in query.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? "" : pair.Substring(equals + 1);
                mArguments[Decode(name)] = Decode(value);
            }
        }

        protected static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }
    }
}
