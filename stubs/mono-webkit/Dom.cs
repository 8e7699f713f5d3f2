/*
 * The DOM of the stand-in engine: Mono.WebBrowser.DOM interfaces over an HtmlAgilityPack tree.
 * One wrapper per parsed node, so handlers attached through SWF's HtmlElement stay on the node.
 * Members that nothing calls throw NotSupportedException or return a default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using HtmlAgilityPack;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class Node : INode
    {
        internal Document doc;
        internal readonly HtmlNode node;
        private readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();

        internal Node(Document doc, HtmlNode node)
        {
            this.doc = doc;
            this.node = node;
        }

        public IAttributeCollection Attributes { get { return new AttributeCollection(this); } }
        public INodeList ChildNodes { get { return new ElementCollection(node.ChildNodes.Select(doc.Wrap)); } }
        public INode FirstChild { get { return node.FirstChild == null ? null : doc.Wrap(node.FirstChild); } }
        public INode LastChild { get { return node.LastChild == null ? null : doc.Wrap(node.LastChild); } }
        public string LocalName { get { return node.Name; } }
        /// <summary>下一个元素兄弟（SWF把它当作元素使用）</summary>
        public INode Next
        {
            get
            {
                HtmlNode n = node.NextSibling;
                while (n != null && n.NodeType != HtmlNodeType.Element) n = n.NextSibling;
                return n == null ? null : doc.Wrap(n);
            }
        }
        public INode Previous
        {
            get
            {
                HtmlNode n = node.PreviousSibling;
                while (n != null && n.NodeType != HtmlNodeType.Element) n = n.PreviousSibling;
                return n == null ? null : doc.Wrap(n);
            }
        }
        /// <summary>SWF的InvokeMember先取Owner再调InvokeScript，这里记下是哪个节点要调用</summary>
        public IDocument Owner { get { doc.invoker = this; return doc; } }
        public INode Parent { get { return node.ParentNode == null || node.ParentNode.NodeType == HtmlNodeType.Document ? null : doc.Wrap(node.ParentNode); } }
        public NodeType Type { get { return node.NodeType == HtmlNodeType.Text ? NodeType.Text : node.NodeType == HtmlNodeType.Comment ? NodeType.Comment : NodeType.Element; } }
        public string Value { get { return node.GetAttributeValue("value", ""); } set { node.SetAttributeValue("value", value); } }
        public IntPtr AccessibleObject { get { return IntPtr.Zero; } }

        public INode InsertBefore(INode newChild, INode refChild) { node.InsertBefore(((Node)newChild).node, ((Node)refChild).node); return newChild; }
        public INode ReplaceChild(INode newChild, INode oldChild) { node.ReplaceChild(((Node)newChild).node, ((Node)oldChild).node); return newChild; }
        public INode RemoveChild(INode child) { node.RemoveChild(((Node)child).node); return child; }
        public INode AppendChild(INode child) { node.AppendChild(((Node)child).node); return child; }

        public void AttachEventHandler(string eventName, EventHandler handler) { AttachEventHandler(eventName, (Delegate)handler); }
        public void DetachEventHandler(string eventName, EventHandler handler) { DetachEventHandler(eventName, (Delegate)handler); }

        public void AttachEventHandler(string eventName, Delegate handler)
        {
            string name = EventName(eventName);
            Delegate d;
            handlers.TryGetValue(name, out d);
            handlers[name] = Delegate.Combine(d, handler);
        }

        public void DetachEventHandler(string eventName, Delegate handler)
        {
            string name = EventName(eventName);
            Delegate d;
            if (handlers.TryGetValue(name, out d)) handlers[name] = Delegate.Remove(d, handler);
        }

        private static string EventName(string name)
        {
            name = name.ToLowerInvariant();
            return name.StartsWith("on") ? name.Substring(2) : name;
        }

        /// <summary>发出事件；click的默认动作：链接跳转、提交表单</summary>
        public void FireEvent(string eventName)
        {
            string name = EventName(eventName);
            Delegate d;
            if (handlers.TryGetValue(name, out d) && d != null)
            {
                if (d is EventHandler) ((EventHandler)d)(this, EventArgs.Empty);
                else d.DynamicInvoke(this, new NodeEventArgs(this));
            }
            switch (name)
            {
                // Handlers get no way to cancel, so the default action still follows them, unlike
                // a browser, where preventDefault stops the link or the submit.
                case "click": Raise(Click); DefaultClick(); break;
                case "dblclick": Raise(DoubleClick); break;
                case "keydown": Raise(KeyDown); break;
                case "keypress": Raise(KeyPress); break;
                case "keyup": Raise(KeyUp); break;
                case "mousedown": Raise(MouseDown); break;
                case "mouseenter": Raise(MouseEnter); break;
                case "mouseleave": Raise(MouseLeave); break;
                case "mousemove": Raise(MouseMove); break;
                case "mouseover": Raise(MouseOver); break;
                case "mouseup": Raise(MouseUp); break;
                case "focus": Raise(OnFocus); break;
                case "blur": Raise(OnBlur); break;
            }
        }

        private void Raise(NodeEventHandler handler)
        {
            if (handler != null) handler(this, new NodeEventArgs(this));
        }

        private void DefaultClick()
        {
            string href = node.GetAttributeValue("href", "");
            // Links whose href starts with # or javascript: do nothing here, whereas a browser
            // scrolls to the fragment or runs the script.
            if (node.Name == "a" && href != "" && !href.StartsWith("#") && !href.StartsWith("javascript:"))
            {
                doc.browser.Go(doc.Resolve(HttpUtility.HtmlDecode(href)));
                return;
            }
            string type = node.GetAttributeValue("type", "").ToLowerInvariant();
            HtmlNode form = node.Ancestors("form").FirstOrDefault();
            if (form != null && (type == "submit" || type == "image" || (node.Name == "button" && type != "button")))
            {
                StringBuilder query = new StringBuilder();
                foreach (HtmlNode input in form.Descendants().Where(n => n.Name == "input" || n.Name == "textarea" || n.Name == "select"))
                {
                    string t = input.GetAttributeValue("type", "").ToLowerInvariant();
                    string field = input.GetAttributeValue("name", "");
                    // Disabled fields are still sent, and a select sends its own value attribute,
                    // while a browser leaves disabled fields out and sends the selected option's
                    // value.
                    if (field == "" || ((t == "submit" || t == "button" || t == "image") && input != node) || ((t == "checkbox" || t == "radio") && !input.Attributes.Contains("checked"))) continue;
                    string value = input.Name == "textarea" ? HttpUtility.HtmlDecode(input.InnerText) : HttpUtility.HtmlDecode(input.GetAttributeValue("value", ""));
                    query.Append(query.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(field)).Append('=').Append(HttpUtility.UrlEncode(value));
                }
                string action = doc.Resolve(HttpUtility.HtmlDecode(form.GetAttributeValue("action", doc.Url)));
                if (form.GetAttributeValue("method", "get").ToLowerInvariant() == "post") doc.browser.Post(action, query.ToString());
                else doc.browser.Go(action.Split('?')[0] + "?" + query);
            }
        }

        public override bool Equals(object obj) { Node n = obj as Node; return n != null && n.node == node; }
        public override int GetHashCode() { return node.GetHashCode(); }

        public event NodeEventHandler Click;
        public event NodeEventHandler DoubleClick;
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseOver;
        public event NodeEventHandler MouseUp;
        public event NodeEventHandler OnFocus;
        public event NodeEventHandler OnBlur;
    }

    public class Element : Node, IElement
    {
        internal Element(Document doc, HtmlNode node) : base(doc, node) { }

        public IElementCollection All { get { return new ElementCollection(node.Descendants().Where(n => n.NodeType == HtmlNodeType.Element).Select(doc.Wrap)); } }
        public IElementCollection Children { get { return new ElementCollection(node.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element).Select(doc.Wrap)); } }
        /// <summary>
        /// This and the other size and offset properties down to OffsetTop always give 0 here,
        /// since nothing is laid out; a browser reports measured pixels.
        /// </summary>
        public int ClientWidth { get { return 0; } }
        public int ClientHeight { get { return 0; } }
        public int ScrollHeight { get { return 0; } }
        public int ScrollWidth { get { return 0; } }
        /// <summary>
        /// ScrollLeft and ScrollTop only store what is set and scroll nothing, unlike a browser,
        /// which scrolls the element.
        /// </summary>
        public int ScrollLeft { get; set; }
        public int ScrollTop { get; set; }
        public int OffsetHeight { get { return 0; } }
        public int OffsetWidth { get { return 0; } }
        public int OffsetLeft { get { return 0; } }
        public int OffsetTop { get { return 0; } }
        public IElement OffsetParent { get { return Parent as IElement; } }
        public string InnerText { get { return HttpUtility.HtmlDecode(node.InnerText); } set { node.InnerHtml = HttpUtility.HtmlEncode(value); } }
        public string InnerHTML { get { return node.InnerHtml; } set { node.InnerHtml = value ?? ""; } }
        /// <summary>
        /// Setting OuterText here replaces only the content and keeps the element, while a browser
        /// replaces the element itself with the text.
        /// </summary>
        public string OuterText { get { return InnerText; } set { InnerText = value; } }
        public string OuterHTML
        {
            get { return node.OuterHtml; }
            set
            {
                if (node == doc.html.DocumentNode.SelectSingleNode("/html")) doc.browser.Render(value, doc.Url, "text/html");
                else node.ParentNode.ReplaceChild(HtmlNode.CreateNode(value), node);
            }
        }
        /// <summary>style属性，按浏览器的写法序列化：“名: 值”以“; ”相连</summary>
        public string Style
        {
            get { string s = Normalize(node.GetAttributeValue("style", "")); return s == "" ? null : s; }
            set { node.SetAttributeValue("style", Normalize(value)); }
        }
        private static string Normalize(string style)
        {
            return string.Join("; ", (style ?? "").Split(';').Select(p => p.Split(new[] { ':' }, 2)).Where(p => p.Length == 2 && p[0].Trim() != "")
                .Select(p => p[0].Trim().ToLowerInvariant() + ": " + p[1].Trim()));
        }
        public int TabIndex { get { return node.GetAttributeValue("tabindex", 0); } set { node.SetAttributeValue("tabindex", value.ToString()); } }
        public string TagName { get { return node.Name.ToUpperInvariant(); } }
        public bool Disabled { get { return node.Attributes.Contains("disabled"); } set { if (value) node.SetAttributeValue("disabled", "disabled"); else node.Attributes.Remove("disabled"); } }
        public Stream ContentStream { get { return new MemoryStream(Encoding.UTF8.GetBytes(node.OuterHtml)); } }

        public IElement AppendChild(IElement child) { node.AppendChild(((Node)child).node); return child; }
        public void Blur() { FireEvent("blur"); }
        public void Focus() { FireEvent("focus"); }
        public bool HasAttribute(string name) { return node.Attributes.Contains(name); }
        public string GetAttribute(string name) { return HttpUtility.HtmlDecode(node.GetAttributeValue(name, "")); }
        public void SetAttribute(string name, string value) { node.SetAttributeValue(name, value); }
        public IElementCollection GetElementsByTagName(string id) { return new ElementCollection(node.Descendants(id.ToLowerInvariant()).Select(doc.Wrap)); }
        /// <summary>
        /// Does nothing here; a browser scrolls the element into view.
        /// </summary>
        public void ScrollIntoView(bool alignWithTop) { }
    }

    public class Document : Node, IDocument
    {
        internal readonly WebBrowser browser;
        internal readonly HtmlDocument html;
        internal Node invoker;
        private readonly Dictionary<HtmlNode, Node> nodes = new Dictionary<HtmlNode, Node>();

        internal Document(WebBrowser browser, string source, string url) : this(browser, Parse(source), url) { }

        private Document(WebBrowser browser, HtmlDocument html, string url) : base(null, html.DocumentNode)
        {
            doc = this;
            this.browser = browser;
            this.html = html;
            Url = url;
        }

        private static HtmlDocument Parse(string source)
        {
            HtmlDocument h = new HtmlDocument();
            h.LoadHtml(source ?? "");
            return h;
        }

        internal Node Wrap(HtmlNode n)
        {
            Node w;
            if (!nodes.TryGetValue(n, out w))
            {
                w = n.NodeType == HtmlNodeType.Element ? new Element(this, n) : new Node(this, n);
                nodes[n] = w;
            }
            return w;
        }

        internal string Resolve(string href)
        {
            Uri baseUri;
            return Uri.TryCreate(Url, UriKind.Absolute, out baseUri) ? new Uri(baseUri, href).ToString() : href;
        }

        private IElementCollection ByTag(string tag) { return new ElementCollection(html.DocumentNode.Descendants(tag).Select(Wrap)); }

        public IAttribute CreateAttribute(string name) { throw new NotSupportedException(); }
        public IElement CreateElement(string tagName) { return (IElement)Wrap(html.CreateElement(tagName)); }
        public IElement GetElementById(string id)
        {
            HtmlNode n = html.DocumentNode.Descendants().FirstOrDefault(x => x.NodeType == HtmlNodeType.Element && x.Id == id);
            return n == null ? null : (IElement)Wrap(n);
        }
        /// <summary>
        /// Always null here, while a browser returns the element at that point.
        /// </summary>
        public IElement GetElement(int x, int y) { return null; }
        public IElementCollection GetElementsByTagName(string id) { return ByTag(id.ToLowerInvariant()); }
        public void Write(string text) { Body.InnerHTML += text; }
        /// <summary>只认SWF的InvokeMember发来的“eval ('方法()');”：在要调用的节点上发出该事件</summary>
        public string InvokeScript(string script)
        {
            // Any other script is not run and gives "", where a real engine runs it and returns
            // its result; invoker stays set after the call.
            Match m = Regex.Match(script, @"^eval \('(\w+)\(\)'\);$");
            if (m.Success && invoker != null) invoker.FireEvent(m.Groups[1].Value);
            return "";
        }
        /// <summary>
        /// Always null here, instead of the focused element a browser gives.
        /// </summary>
        public IElement Active { get { return null; } }
        public string ActiveLinkColor { get; set; }
        public IElementCollection Anchors { get { return ByTag("a"); } }
        public IElementCollection Applets { get { return ByTag("applet"); } }
        public string Background { get; set; }
        public string BackColor { get; set; }
        public IElement Body { get { HtmlNode b = html.DocumentNode.Descendants("body").FirstOrDefault(); return b == null ? DocumentElement : (IElement)Wrap(b); } }
        /// <summary>
        /// Always utf-8, and the setter ignores its value, whereas a browser reports the document's
        /// own encoding.
        /// </summary>
        public string Charset { get { return "utf-8"; } set { } }
        public string Cookie { get; set; }
        public IElement DocumentElement
        {
            get
            {
                HtmlNode root = html.DocumentNode.Descendants("html").FirstOrDefault() ?? html.DocumentNode.ChildNodes.FirstOrDefault(n => n.NodeType == HtmlNodeType.Element);
                return root == null ? null : (IElement)Wrap(root);
            }
        }
        /// <summary>
        /// Always null here, even when the source has a doctype.
        /// </summary>
        public IDocumentType DocType { get { return null; } }
        public string Domain { get { Uri u; return Uri.TryCreate(Url, UriKind.Absolute, out u) ? u.Host : ""; } }
        public string ForeColor { get; set; }
        public IElementCollection Forms { get { return ByTag("form"); } }
        public IElementCollection Images { get { return ByTag("img"); } }
        public IDOMImplementation Implementation { get { throw new NotSupportedException(); } }
        public string LinkColor { get; set; }
        public string VisitedLinkColor { get; set; }
        public IElementCollection Links { get { return ByTag("a"); } }
        public IStylesheetList Stylesheets { get { throw new NotSupportedException(); } }
        public string Title
        {
            get { HtmlNode t = html.DocumentNode.Descendants("title").FirstOrDefault(); return t == null ? "" : HttpUtility.HtmlDecode(t.InnerText); }
            // The setter ignores its value, so the title stays whatever the source holds; in a
            // browser, setting it changes the title.
            set { }
        }
        public string Url { get; private set; }
        public IWindow Window { get { return browser.Window; } }
        /// <summary>
        /// Never raised in this class, while a browser raises it when loading stops.
        /// </summary>
        public event EventHandler LoadStopped;
    }

    public class ElementCollection : ArrayList, IElementCollection
    {
        internal ElementCollection(IEnumerable<Node> items) : base(items.ToList()) { }
        IElement IElementCollection.this[int index] { get { return (IElement)this[index]; } set { this[index] = value; } }
        INode INodeList.this[int index] { get { return (INode)this[index]; } set { this[index] = value; } }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class Attribute : Node, IAttribute
    {
        private readonly HtmlAttribute attribute;
        internal Attribute(Node owner, HtmlAttribute attribute) : base(owner.doc, owner.node) { this.attribute = attribute; }
        public string Name { get { return attribute.Name; } }
        public new string Value { get { return HttpUtility.HtmlDecode(attribute.Value); } set { attribute.Value = value; } }
    }

    public class AttributeCollection : ArrayList, IAttributeCollection
    {
        internal AttributeCollection(Node owner) : base(owner.node.Attributes.Select(a => new Attribute(owner, a)).ToList()) { }
        public bool Exists(string name) { return this[name] != null; }
        public IAttribute this[string name] { get { return this.Cast<Attribute>().FirstOrDefault(a => a.Name == name.ToLowerInvariant()); } }
        INode INodeList.this[int index] { get { return (INode)this[index]; } set { this[index] = value; } }
        public override int GetHashCode() { return base.GetHashCode(); }
    }
}
