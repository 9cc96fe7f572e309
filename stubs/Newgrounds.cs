// Stand-in for the Newgrounds.io client. There is no Newgrounds server here: the core is ready once
// its scene has started, and an unlock is recorded here and answered at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace io.newgrounds
{
    public class core : MonoBehaviour
    {
        /// <summary>Medal ids unlocked so far, in the order they were unlocked.</summary>
        public static readonly List<int> unlockedMedals = new List<int>();
        readonly List<Action> waiting = new List<Action>();
        bool ready;

        void Start()
        {
            ready = true;
            foreach (Action callback in waiting) callback();
            waiting.Clear();
        }

        /// <summary>Runs the callback once the core is ready: at once if it already is.</summary>
        public void onReady(Action callback)
        {
            if (ready) callback();
            else waiting.Add(callback);
        }
    }
}

namespace io.newgrounds.objects
{
    public class medal
    {
        public int id;
    }
}

// The game names this namespace in a using line and takes nothing from it.
namespace io.newgrounds.objects.events
{
    class placeholder { }
}

namespace io.newgrounds.components.Medal
{
    public class unlock
    {
        public int id;

        public void callWith(global::io.newgrounds.core core, Action<global::io.newgrounds.results.Medal.unlock> callback)
        {
            if (!global::io.newgrounds.core.unlockedMedals.Contains(id)) global::io.newgrounds.core.unlockedMedals.Add(id);
            callback(new global::io.newgrounds.results.Medal.unlock { medal = new global::io.newgrounds.objects.medal { id = id } });
        }
    }
}

namespace io.newgrounds.results.Medal
{
    public class unlock
    {
        public global::io.newgrounds.objects.medal medal;
    }
}
