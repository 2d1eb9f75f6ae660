/*
 * Holds one settable search-pattern string for a find operation.
 */
namespace WelvoNor.CacheSystem
{
  public class CacheFindContext
  {
    public string SearchPattern { get; set; }
  }
}
