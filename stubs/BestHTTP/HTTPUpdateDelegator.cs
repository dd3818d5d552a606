// Stand-in for the BestHTTP client: the hidden object whose Update hands the requests' callbacks to the main thread.
using System.Collections.Generic;
using UnityEngine;

namespace BestHTTP
{
    internal sealed class HTTPUpdateDelegator : MonoBehaviour
    {
        static HTTPUpdateDelegator instance;
        static readonly List<HTTPRequest> requests = new List<HTTPRequest>();

        internal static void Add(HTTPRequest request)
        {
            if (instance == null)
            {
                requests.Clear();
                var go = new GameObject("HTTP Update Delegator");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<HTTPUpdateDelegator>();
            }
            requests.Add(request);
        }

        void Update()
        {
            foreach (var r in requests.ToArray())
                if (r.Dispatch()) requests.Remove(r);
        }
    }
}
