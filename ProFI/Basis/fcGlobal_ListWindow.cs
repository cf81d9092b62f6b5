// Pelsaria.ProFI.Basis.fcGlobal_ListWindow: the table of a program's actions (windows) with name, image and rights check, and their opening.
using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.ProFI.Basis.Enums;

namespace Pelsaria.ProFI.Basis
{
    public class fcGlobal_ListWindow
    {
        /// <summary>One action: its rights check, names, help id, report flag and image.</summary>
        public class WindowEntry
        {
            public Func<bool> CheckRecht;
            public SalString sName = "", sNameRibbonButton = "";
            public SalNumber nHilfe = 0, bReport = 0;
            public PIC_ID ImageId = PIC_ID.None;
            public bool Definiert => CheckRecht != null;
        }

        public const int MaxAktion = 4000;
        /// <summary>The entries by action number; every number has an entry, defined ones have a CheckRecht.</summary>
        public static readonly WindowEntry[] Window = Neu();
        static WindowEntry[] Neu() { var w = new WindowEntry[MaxAktion + 1]; for (int i = 0; i <= MaxAktion; i++) w[i] = new WindowEntry(); return w; }

        bool initialisiert;
        /// <summary>Fills the table once (_Init of the derived classes).</summary>
        public void Init() { if (initialisiert) return; initialisiert = true; _Init(); }
        static bool Gültig(SalNumber n) => !n.IsNull && (int)n >= 0 && (int)n <= MaxAktion;
        public bool IsAktion(SalNumber n) { Init(); return Gültig(n) && _IsAktion(n); }
        /// <summary>May the user open action n? An action without entry or whose check fails is not allowed.</summary>
        public bool Recht(SalNumber n)
        {
            Init();
            if (!Gültig(n) || !Window[(int)n].Definiert) return false;
            try { return Window[(int)n].CheckRecht(); } catch (Exception) { return false; }
        }
        /// <summary>Opens action n for owner hOwner if the user has the right, else says so.</summary>
        public void Open(SalNumber n, SalWindowHandle hOwner, SalNumber lParam)
        {
            Init();
            if (!Recht(n))
            {
                Int.MessageCancel(Int.NLSStrReplaceX(Int.NLSTranslate("Sie haben kein Recht, ##1 aufzurufen."), Gültig(n) && (string)Window[(int)n].sName != "" ? Window[(int)n].sName : (SalString)((int)n).ToString()));
                return;
            }
            _Open(n, hOwner, lParam);
        }
        protected virtual void _Init() { }
        /// <summary>Base: an action is one of this program when it has an entry.</summary>
        protected virtual bool _IsAktion(SalNumber n) => Gültig(n) && Window[(int)n].Definiert;
        /// <summary>Base step after the derived class opened the window: the wait cursor goes off again.</summary>
        protected virtual void _Open(SalNumber n, SalWindowHandle hOwner, SalNumber lParam) => Sal.WaitCursor(false);
    }
}
