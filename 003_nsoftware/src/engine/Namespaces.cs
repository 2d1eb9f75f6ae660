// Namespace that some files import and that holds nothing this build needs.
namespace nsoftware.async
{
}
