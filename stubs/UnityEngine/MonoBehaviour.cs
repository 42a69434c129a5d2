// Stand-in for the Unity engine: MonoBehaviour (Invoke on scaled time, coroutines) and the yield instructions.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableNotified, queued;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { AddInvoke(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { AddInvoke(methodName, time, repeatRate); }
        void AddInvoke(string methodName, float time, float rate)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, false);
            if (m == null || m.GetParameters().Length != 0)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            EngineHost.invokes.Add(new Invocation { owner = this, name = methodName, method = m, due = EngineHost.time + time, rate = rate });
        }
        public void CancelInvoke() { EngineHost.invokes.RemoveAll(v => v.owner == (object)this); }
        public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(v => v.owner == (object)this && v.name == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, value != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!go.activeInHierarchy) return Coroutine.Start(this, null, methodName);
            var routine = EngineHost.Call(b: this, m: m, arg: value, startCoroutines: false) as IEnumerator;
            return routine == null ? null : Coroutine.Start(this, routine, methodName);
        }
        public void StopCoroutine(string methodName) { Coroutine.StopWhere(c => (object)c.owner == this && c.methodName == methodName); }
    }

    internal sealed class Invocation
    {
        public MonoBehaviour owner;
        public string name;
        public MethodInfo method;
        public double due;
        public float rate;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int waitFrame;
        internal double waitTime = -1;
        internal Coroutine waitFor;
        readonly List<Coroutine> waiters = new List<Coroutine>();

        internal static readonly List<Coroutine> all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = name };
            all.Add(c);
            c.Step();
            return c;
        }

        internal static void StopWhere(System.Predicate<Coroutine> match)
        {
            foreach (Coroutine c in all.ToArray()) if (match(c)) { c.done = true; all.Remove(c); }
        }

        internal void Step()
        {
            object y;
            try
            {
                if (!routine.MoveNext()) { Finish(); return; }
                y = routine.Current;
            }
            catch (System.Exception e)
            {
                EngineHost.Report(e);
                Finish();
                return;
            }
            if (done) return;
            waitTime = -1; waitFor = null;
            waitFrame = EngineHost.frameCount + 1;
            if (y is WaitForSeconds w) waitTime = EngineHost.time + w.seconds;
            else if (y is Coroutine other) Wait(other);
            else if (y is IEnumerator e)
            {
                Coroutine child = Start(owner, e, null);
                if (child != null) Wait(child);
            }
        }

        void Wait(Coroutine other)
        {
            if (other.done) return;
            waitFor = other;
            other.waiters.Add(this);
        }

        void Finish()
        {
            done = true;
            all.Remove(this);
            foreach (Coroutine w in waiters)
                if (!w.done && w.waitFor == this) { w.waitFor = null; w.Step(); }
        }

        internal static void Process()
        {
            foreach (Coroutine c in all.ToArray())
            {
                if (c.done || c.waitFor != null) continue;
                if (EngineHost.frameCount >= c.waitFrame && (c.waitTime < 0 || EngineHost.time + 1e-6 >= c.waitTime)) c.Step();
            }
        }
    }
}
