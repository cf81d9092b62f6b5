// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalWindowHandle core part - a window handle wrapping a
// Windows Forms Control (null = Null), with handle numbers for passing windows through wParam/lParam.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime
{
    public partial struct SalWindowHandle
    {
        readonly Control c;
        public SalWindowHandle(Control control) { c = control; }
        public static readonly SalWindowHandle Null = default;
        public Control Control => c;
        public bool IsNull => c == null || c.IsDisposed;

        public static implicit operator SalWindowHandle(Control c) => new SalWindowHandle(c);
        public static implicit operator Control(SalWindowHandle h) => h.c;
        public static bool operator true(SalWindowHandle h) => !h.IsNull;
        public static bool operator false(SalWindowHandle h) => h.IsNull;
        public static bool operator !(SalWindowHandle h) => h.IsNull;
        public static bool operator ==(SalWindowHandle a, SalWindowHandle b) => a.IsNull ? b.IsNull : ReferenceEquals(a.c, b.c);
        public static bool operator !=(SalWindowHandle a, SalWindowHandle b) => !(a == b);
        public override bool Equals(object o) => o is SalWindowHandle h && h == this;
        public override int GetHashCode() => c?.GetHashCode() ?? 0;
        public override string ToString() => c?.Name ?? "";

        // Handle numbers: each window gets a small positive number on first use (0 = Null)
        static readonly List<Control> numbered = new List<Control>();
        /// <summary>The window's handle number (SalWindowHandleToNumber), 0 for Null.</summary>
        public SalNumber ToNumber()
        {
            if (IsNull) return 0;
            int i = numbered.IndexOf(c);
            if (i < 0) { numbered.Add(c); i = numbered.Count - 1; c.Disposed += (s, e) => numbered[numbered.IndexOf((Control)s)] = null; }
            return i + 1;
        }
        /// <summary>The window with the given handle number (SalNumberToWindowHandle), Null when unknown.</summary>
        public static SalWindowHandle FromNumber(SalNumber n)
        {
            int i = (int)n - 1;
            return i >= 0 && i < numbered.Count ? new SalWindowHandle(numbered[i]) : Null;
        }
    }
}
