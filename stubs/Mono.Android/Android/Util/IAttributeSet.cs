// Stand-in for Android.Util.IAttributeSet: the attributes a layout gives a view it inflates (android:id, android:text ...).
using System.Collections.Generic;

namespace Android.Util
{
    public interface IAttributeSet
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        string GetAttributeValue(string namespaceUri, string name);
    }

    /// <summary>The attributes of one element of a layout file.</summary>
    internal sealed class XmlAttributeSet : IAttributeSet
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        private readonly List<(string Namespace, string Name, string Value)> _attributes;

        public XmlAttributeSet(List<(string Namespace, string Name, string Value)> attributes) => _attributes = attributes;

        public int AttributeCount => _attributes.Count;

        public string GetAttributeName(int index) => _attributes[index].Name;

        public string GetAttributeValue(int index) => _attributes[index].Value;

        public string GetAttributeValue(string namespaceUri, string name) =>
            _attributes.Find(a => a.Name == name && (namespaceUri == null || a.Namespace == namespaceUri)).Value;
    }
}
