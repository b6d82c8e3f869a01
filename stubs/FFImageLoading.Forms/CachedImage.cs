// Stands in for FFImageLoading's CachedImage: a plain Xamarin.Forms Image (Source, Aspect), with no cache.
namespace FFImageLoading.Forms
{
    public class CachedImage : Xamarin.Forms.Image
    {
    }
}
