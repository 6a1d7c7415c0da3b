// Stand-in for the system browser engine (see WebBrowser.cs): the page's DOM as Mono's
// Mono.WebBrowser.DOM interfaces show it, over AngleSharp's DOM. Members the program does not
// reach give defaults.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AngleSharp.Html.Dom;
using Mono.WebBrowser.DOM;
using Dom = AngleSharp.Dom;

namespace Mono.WebKit
{
    class Node : INode
    {
        public Node(Dom.INode dom) { Dom = dom; }
        public Dom.INode Dom { get; }

        /// <summary>
        /// Every tree member here always gives null. InsertBefore, ReplaceChild, RemoveChild and
        /// AppendChild change nothing and give null, and FireEvent and the handler methods do
        /// nothing. A real browser DOM gives the node's attributes, children, parent and siblings,
        /// changes the tree and fires the page's events.
        /// </summary>
        public IAttributeCollection Attributes => null;
        public INodeList ChildNodes => null;
        public INode FirstChild => null;
        public INode LastChild => null;
        public INode Next => null;
        public INode Previous => null;
        public INode Parent => null;
        public virtual IDocument Owner => null;
        public INode InsertBefore(INode child, INode refChild) => null;
        public INode ReplaceChild(INode child, INode oldChild) => null;
        public INode RemoveChild(INode child) => null;
        public INode AppendChild(INode child) => null;
        public string LocalName => Dom.NodeName.ToLowerInvariant();
        public virtual NodeType Type => NodeType.Element;
        public string Value { get => Dom.NodeValue; set => Dom.NodeValue = value; }
        public IntPtr AccessibleObject => IntPtr.Zero;
        public void FireEvent(string name) { }
        public void AttachEventHandler(string name, EventHandler handler) { }
        public void DetachEventHandler(string name, EventHandler handler) { }
        public void AttachEventHandler(string name, Delegate handler) { }
        public void DetachEventHandler(string name, Delegate handler) { }

        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter,
            MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;

        protected static IElementCollection Elements(IEnumerable<Dom.IElement> elements, Document owner) =>
            new ElementCollection(elements.Select(e => (IElement)new Element(e, owner)));
    }

    class Document : Node, IDocument
    {
        readonly WebBrowser browser;

        public Document(WebBrowser browser, Dom.IDocument page) : base(page) { this.browser = browser; }
        public Dom.IDocument Page => (Dom.IDocument)Dom;

        public override IDocument Owner => this;
        public override NodeType Type => NodeType.Document;
        public IElement Active => Wrap(Page.ActiveElement);
        public IElement Body => Wrap(Page.Body);
        public IElement DocumentElement => Wrap(Page.DocumentElement);
        public string Title { get => Page.Title; set => Page.Title = value; }
        public string Url => Page.Url;
        public string Domain => Page.Domain;
        public string Charset { get => Page.CharacterSet; set { } }
        /// <summary>
        /// Cookie always reads "" and ignores what is set, whereas a browser document reads and
        /// writes the page's cookies.
        /// </summary>
        public string Cookie { get => ""; set { } }
        public IElementCollection Anchors => Elements(Page.Anchors, this);
        public IElementCollection Applets => Elements(new Dom.IElement[0], this);
        public IElementCollection Forms => Elements(Page.Forms, this);
        public IElementCollection Images => Elements(Page.Images, this);
        public IElementCollection Links => Elements(Page.Links, this);
        public string ActiveLinkColor { get => ""; set { } }
        public string Background { get => ""; set { } }
        public string BackColor { get => ""; set { } }
        public string ForeColor { get => ""; set { } }
        public string LinkColor { get => ""; set { } }
        public string VisitedLinkColor { get => ""; set { } }
        public IDocumentType DocType => null;
        public IDOMImplementation Implementation => null;
        public IStylesheetList Stylesheets => null;
        public IWindow Window => null;
        public IAttribute CreateAttribute(string name) => null;
        public IElement CreateElement(string tagName) => Wrap(Page.CreateElement(tagName));
        public IElement GetElementById(string id) => Wrap(Page.GetElementById(id));
        public IElement GetElement(int x, int y) => null;
        public IElementCollection GetElementsByTagName(string name) => Elements(Page.GetElementsByTagName(name), this);
        public void Write(string text) => Page.Write(text);
        public string InvokeScript(string script) => browser.Evaluate(script);
        public event EventHandler LoadStopped;

        IElement Wrap(Dom.IElement element) => element == null ? null : new Element(element, this);
    }

    class Element : Node, IElement
    {
        readonly Document owner;

        public Element(Dom.IElement element, Document owner) : base(element) { this.owner = owner; }
        Dom.IElement Self => (Dom.IElement)Dom;

        public override IDocument Owner => owner;
        public IElementCollection All => Elements(Self.QuerySelectorAll("*"), owner);
        public IElementCollection Children => Elements(Self.Children, owner);
        /// <summary>
        /// The client, scroll and offset sizes always read 0, and their setters do nothing, since
        /// no layout is computed here. A browser gives the element's laid-out sizes.
        /// Element.AppendChild likewise adds nothing and gives null.
        /// </summary>
        public int ClientWidth => 0;
        public int ClientHeight => 0;
        public int ScrollHeight => 0;
        public int ScrollWidth => 0;
        public int ScrollLeft { get => 0; set { } }
        public int ScrollTop { get => 0; set { } }
        public int OffsetHeight => 0;
        public int OffsetWidth => 0;
        public int OffsetLeft => 0;
        public int OffsetTop => 0;
        public IElement OffsetParent => null;
        public string InnerText { get => Self.TextContent; set => Self.TextContent = value; }
        public string InnerHTML { get => Self.InnerHtml; set => Self.InnerHtml = value; }
        public string OuterText { get => Self.TextContent; set { } }
        public string OuterHTML { get => Self.OuterHtml; set => Self.OuterHtml = value; }
        public string Style { get => Self.GetAttribute("style"); set => Self.SetAttribute("style", value); }
        public int TabIndex { get => 0; set { } }
        public string TagName => Self.TagName;
        public bool Disabled { get => Self.HasAttribute("disabled"); set { } }
        public Stream ContentStream => null;
        public IElement AppendChild(IElement child) => null;
        public void Blur() => (Self as IHtmlElement)?.DoBlur();
        public void Focus() => (Self as IHtmlElement)?.DoFocus();
        public bool HasAttribute(string name) => Self.HasAttribute(name);
        public string GetAttribute(string name) => Self.GetAttribute(name);
        public void SetAttribute(string name, string value) => Self.SetAttribute(name, value);
        public IElementCollection GetElementsByTagName(string name) => Elements(Self.GetElementsByTagName(name), owner);
        public void ScrollIntoView(bool alignWithTop) { }
    }

    class ElementCollection : List<IElement>, IElementCollection
    {
        public ElementCollection(IEnumerable<IElement> elements) : base(elements) { }

        INode INodeList.this[int index] { get => this[index]; set => this[index] = (IElement)value; }
    }
}
