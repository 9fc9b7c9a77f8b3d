// Stand-in for the Boo and UnityScript runtimes (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang): the
// generator base classes that compiled coroutines derive from, and the runtime helpers they call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    [Serializable]
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    [Serializable]
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected T _current;
        protected int _state;
        public T Current => _current;
        object IEnumerator.Current => _current;
        public abstract bool MoveNext();
        public virtual void Reset() => throw new NotSupportedException();
        public virtual void Dispose() { }
        /// <summary>Yields <paramref name="value"/>; the next MoveNext resumes at <paramref name="state"/>.</summary>
        protected bool Yield(int state, T value) { _state = state; _current = value; return true; }
        /// <summary>Moves to <paramref name="state"/> with no value.</summary>
        protected bool YieldDefault(int state) { _state = state; _current = default; return true; }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + (rhs?.ToString() ?? "");
        public static bool ToBool(object o)
        {
            switch (o)
            {
                case null: return false;
                case bool b: return b;
                case UnityEngine.Object u: return u;
                case string s: return s.Length > 0;
                case IConvertible c: return c.ToDouble(null) != 0;
                default: return true;
            }
        }
    }
}

namespace UnityScript.Lang
{
    public class Array : ArrayList { }
}
