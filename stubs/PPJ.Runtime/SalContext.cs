// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalContext, the scope in which SQL bind variables
// (":name", ":a.b", ":arr[i]") are looked up by name - its locals object, then its owner (a window or any object)
// and the windows around it, open forms, then the application's statics classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime
{
    public class SalContext : IDisposable
    {
        [ThreadStatic] static List<SalContext> stack;
        static List<SalContext> Stack => stack ?? (stack = new List<SalContext>());
        public object Owner { get; }
        public object Locals { get; }
        readonly Control frame;                 // the window whose message handler opened the context
        public SalContext(object owner, object locals = null) { Owner = owner; Locals = locals; frame = SalWindow.Current; Stack.Add(this); }
        public void Dispose() { Stack.Remove(this); }
        /// <summary>The innermost context in force, or null. A context opened by another window's handler (e.g. the
        /// caller of a modal dialog whose handlers run now) is not in force.</summary>
        public static SalContext Current => Stack.Count > 0 && Stack[Stack.Count - 1].frame == SalWindow.Current ? Stack[Stack.Count - 1] : null;

        /// <summary>A resolved bind variable: reads and writes the place the name stands for.</summary>
        internal sealed class Ref
        {
            public Func<object> Get; public Action<object> Set; public Type Type;
        }

        const BindingFlags BF = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Resolves a bind name (without ':') in the context in force; a fallback owner (e.g. the handle's
        /// VarSetup window) is used when no context is active. Returns null when the name is unknown.</summary>
        internal static Ref Resolve(string name, object fallback = null)
        {
            var parts = Split(name);
            Ref r = null;
            var ctx = Current;
            var scopes = new List<object>();
            // the context's locals and owner, then the window whose handler runs and the handle's VarSetup window,
            // each followed by the windows around it
            foreach (var s in new[] { ctx?.Locals, ctx?.Owner, SalWindow.Current, fallback })
                if (s != null && !scopes.Contains(s))
                {
                    scopes.Add(s);
                    for (var c = (s as Control)?.Parent; c != null; c = c.Parent) if (!scopes.Contains(c)) scopes.Add(c);
                }
            foreach (var s in scopes)
            {
                if (s is Control sc && (string.Equals(sc.Name, parts[0], StringComparison.OrdinalIgnoreCase) || sc.GetType().Name == parts[0])) { r = new Ref { Get = () => sc, Type = sc.GetType() }; break; }
                if ((r = Member(s, parts[0])) != null) break;
            }
            if (r == null)
                foreach (Form f in Application.OpenForms)
                    if (string.Equals(f.Name, parts[0], StringComparison.OrdinalIgnoreCase) || string.Equals(f.GetType().Name, parts[0], StringComparison.OrdinalIgnoreCase))
                    { var form = f; r = new Ref { Get = () => form, Type = f.GetType() }; break; }
            if (r == null) foreach (var t in Statics()) if ((r = Member(t, parts[0])) != null) break;
            for (int i = 1; r != null && i < parts.Count; i++)
            {
                var p = parts[i];
                object o = r.Get();
                if (p.StartsWith("[")) r = Element(o, p.Substring(1, p.Length - 2), fallback);
                else r = o == null ? null : Member(o, p);
            }
            if (r != null && r.Get() is ISqlBindable b) r = new Ref { Get = b.GetBindValue, Set = b.SetBindValue, Type = typeof(object) };
            return r;
        }

        static List<string> Split(string name)
        {
            var l = new List<string>();
            foreach (var seg in name.Split('.'))
            {
                int k = seg.IndexOf('[');
                if (k < 0) { l.Add(seg); continue; }
                l.Add(seg.Substring(0, k)); l.Add(seg.Substring(k));
            }
            return l;
        }

        /// <summary>A field or property of o (a Type for statics), else a child window of o with that name.</summary>
        static Ref Member(object o, string n)
        {
            var t = o as Type ?? o.GetType();
            var target = o is Type ? null : o;
            for (int pass = 0; pass < 2; pass++)
                for (var tt = t; tt != null; tt = tt.BaseType)
                {
                    var cmp = pass == 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                    var f = tt.GetFields(BF | BindingFlags.DeclaredOnly).FirstOrDefault(x => string.Equals(x.Name, n, cmp));
                    if (f != null) return new Ref { Get = () => f.GetValue(target), Set = v => f.SetValue(target, v), Type = f.FieldType };
                    var p = tt.GetProperties(BF | BindingFlags.DeclaredOnly).FirstOrDefault(x => string.Equals(x.Name, n, cmp) && x.GetIndexParameters().Length == 0 && x.CanRead);
                    if (p != null) return new Ref { Get = () => p.GetValue(target), Set = p.CanWrite ? v => p.SetValue(target, v) : (Action<object>)null, Type = p.PropertyType };
                }
            if (o is Control c)
            {
                var k = Find(c, n);
                if (k != null) return new Ref { Get = () => k, Type = k.GetType() };
            }
            return null;
        }

        static Control Find(Control c, string n)
        {
            foreach (Control k in c.Controls)
                if (string.Equals(k.Name, n, StringComparison.OrdinalIgnoreCase)) return k;
            foreach (Control k in c.Controls) { var r = Find(k, n); if (r != null) return r; }
            return null;
        }

        /// <summary>Element [i] of an array-like value; i is a number or a bind name.</summary>
        static Ref Element(object arr, string index, object fallback)
        {
            if (arr == null) return null;
            int i;
            if (!int.TryParse(index.Trim(), out i)) { var ir = Resolve(index.Trim().TrimStart(':'), fallback); if (ir == null) return null; i = (int)(SalNumber)SqlValues.ToSal(ir.Get(), typeof(SalNumber)); }
            var item = arr.GetType().GetProperty("Item", new[] { typeof(int) });
            if (item == null) return null;
            return new Ref { Get = () => item.GetValue(arr, new object[] { i }), Set = v => item.SetValue(arr, v, new object[] { i }), Type = item.PropertyType };
        }

        static List<Type> statics;
        static int assemblies;
        /// <summary>The application's "Var.Statics" classes (nested in a class Var or in a namespace .Var): the program's own first, then General, then Basis.</summary>
        static List<Type> Statics()
        {
            var all = AppDomain.CurrentDomain.GetAssemblies();
            if (statics != null && all.Length == assemblies) return statics;
            assemblies = all.Length;
            var l = new List<Type>();
            foreach (var a in all)
            {
                Type[] ts;
                try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                l.AddRange(ts.Where(x => x.Name == "Statics" && x.FullName.StartsWith("Pelsaria.") && (x.DeclaringType?.Name == "Var" || x.Namespace != null && x.Namespace.EndsWith(".Var"))));
            }
            int Rank(Type x) => x.FullName.Contains(".Basis.") ? 2 : x.FullName.Contains(".General.") ? 1 : 0;
            return statics = l.OrderBy(Rank).ToList();
        }
    }
}
