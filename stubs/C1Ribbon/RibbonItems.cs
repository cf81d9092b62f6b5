// Stand-in for the commercial ribbon library C1.Win.C1Ribbon: the tabs, groups and items that mdiMain and
// clsMDIRibbonBar use. They are components; C1Ribbon and C1StatusBar draw them and route the clicks.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon;

/// <summary>State shared by tabs, groups and items; each change repaints the control that shows it.</summary>
public abstract class RibbonElement : Component
{
    string text, keyTip;
    bool enabled = true, visible = true;
    internal RibbonElement Parent;
    internal Control Host;
    internal Rectangle Bounds { get; set; }

    public string Name { get; set; }
    public string Text { get => text; set { text = value; Changed(); } }
    public string KeyTip { get => keyTip; set { keyTip = value; Changed(); } }
    public bool Enabled { get => enabled; set { enabled = value; Changed(); } }
    public bool Visible { get => visible; set { visible = value; Changed(); } }

    internal Control View => Host ?? Parent?.View;
    internal void Changed() => View?.Invalidate();
}

/// <summary>A clickable entry of a group, of the application menu or of the status bar.</summary>
public class RibbonItem : RibbonElement
{
    public object Tag { get; set; }
    public string ToolTip { get; set; }
    public event EventHandler Click;

    /// <summary>Raises Click, as a mouse click does, if the item is enabled and visible.</summary>
    public void PerformClick()
    {
        if (Enabled && Visible) Click?.Invoke(this, EventArgs.Empty);
    }
}

public class RibbonButton : RibbonItem
{
    Image small, large;
    public Image SmallImage { get => small; set { small = value; Changed(); } }
    public Image LargeImage { get => large; set { large = value; Changed(); } }
}

/// <summary>Text only, e.g. the status bar's message.</summary>
public class RibbonLabel : RibbonItem { }

public class RibbonGroup : RibbonElement
{
    public RibbonGroup() => Items = new RibbonItemCollection(this, null);
    public RibbonItemCollection Items { get; }
}

public class RibbonTab : RibbonElement
{
    public RibbonTab() => Groups = new RibbonGroupCollection(this);
    public RibbonGroupCollection Groups { get; }
}

/// <summary>The button left of the tabs; it drops down its LeftPaneItems.</summary>
public class RibbonApplicationMenu : RibbonElement
{
    public RibbonApplicationMenu() => LeftPaneItems = new RibbonItemCollection(this, null);
    public RibbonItemCollection LeftPaneItems { get; }
}

/// <summary>A list that attaches its entries to their owner so that a later change repaints the owner.</summary>
public class RibbonCollection<T> : Collection<T> where T : RibbonElement
{
    readonly RibbonElement owner;
    readonly Control host;
    internal RibbonCollection(RibbonElement owner, Control host) { this.owner = owner; this.host = host; }

    protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Attach(item); }
    protected override void SetItem(int index, T item) { base.SetItem(index, item); Attach(item); }
    protected override void RemoveItem(int index) { base.RemoveItem(index); Repaint(); }
    protected override void ClearItems() { base.ClearItems(); Repaint(); }

    void Attach(T item) { item.Parent = owner; item.Host = host; item.Changed(); }
    void Repaint() => (host ?? owner?.View)?.Invalidate();
}

public class RibbonTabCollection : RibbonCollection<RibbonTab> { internal RibbonTabCollection(Control host) : base(null, host) { } }
public class RibbonGroupCollection : RibbonCollection<RibbonGroup> { internal RibbonGroupCollection(RibbonTab owner) : base(owner, null) { } }
public class RibbonItemCollection : RibbonCollection<RibbonItem> { internal RibbonItemCollection(RibbonElement owner, Control host) : base(owner, host) { } }
