/*
 * One downloadable photo: the set holding it, its id, address, name and position, built by
 * createPhoto.
 */
namespace Obremex.Download.Core
{
    public class Item
    {
        public Set Parent;
        public string Id, Url, Name;
        public int Index;

        public static Item createPhoto(Set set, string id, int index, string url, string name)
        {
            return new Item { Parent = set, Id = id, Index = index, Url = url, Name = name };
        }
    }
}
