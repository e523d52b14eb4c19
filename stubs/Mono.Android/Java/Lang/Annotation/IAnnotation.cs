// Stand-in for Java.Lang.Annotation.IAnnotation: what every Java annotation type implements.
using Android.Runtime;
using Java.Interop;

namespace Java.Lang.Annotation
{
    public interface IAnnotation : IJavaObject, IJavaPeerable
    {
        Class AnnotationType();
    }
}
