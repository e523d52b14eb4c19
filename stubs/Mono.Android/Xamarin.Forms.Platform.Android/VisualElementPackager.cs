// Stand-in for Xamarin.Forms.Platform.Android.VisualElementPackager: gives each child element of a renderer's
// element its renderer (the one the app exports for it) and puts that renderer's view into the renderer's view
// group, as children come and go.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms.Platform.Android
{
    public class VisualElementPackager : IDisposable
    {
        private readonly IVisualElementRenderer _renderer;
        private readonly Dictionary<VisualElement, IVisualElementRenderer> _children = new Dictionary<VisualElement, IVisualElementRenderer>();
        private Element _element;

        public VisualElementPackager(IVisualElementRenderer renderer)
        {
            _renderer = renderer ?? throw new ArgumentNullException(nameof(renderer));
        }

        /// <summary>Packs the element's present children, and follows the children it gains or loses.</summary>
        public void Load()
        {
            _element = _renderer.Element;
            if (_element == null) return;
            _element.ChildAdded += OnChildAdded;
            _element.ChildRemoved += OnChildRemoved;
            foreach (var child in ((IElementController)_element).LogicalChildren)
                Add(child);
        }

        private void OnChildAdded(object sender, ElementEventArgs e) => Add(e.Element);

        private void OnChildRemoved(object sender, ElementEventArgs e)
        {
            if (!(e.Element is VisualElement child) || !_children.TryGetValue(child, out var renderer)) return;
            _children.Remove(child);
            if (renderer.View != null) _renderer.ViewGroup?.RemoveView(renderer.View);
        }

        private void Add(Element element)
        {
            if (!(element is VisualElement child) || _children.ContainsKey(child)) return;
            var renderer = Platform.GetRenderer(child) ?? Platform.CreateRendererWithContext(child, _renderer.View?.Context);
            if (renderer == null) return;
            Platform.SetRenderer(child, renderer);
            _children[child] = renderer;
            if (renderer.View != null && renderer.View.Parent == null) _renderer.ViewGroup?.AddView(renderer.View);
        }

        public void Dispose()
        {
            if (_element != null)
            {
                _element.ChildAdded -= OnChildAdded;
                _element.ChildRemoved -= OnChildRemoved;
            }
            _children.Clear();
        }
    }
}
