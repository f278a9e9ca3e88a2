/*
 * Marker types for kinds of list rows: an abstract ListItem base and six empty subclasses. They
 * carry no data here, so only their type tells them apart.
 */
using System.Xml.Serialization;

namespace BaseTypesControlLib.Model
{
    public abstract class ListItem
    {
        /// <summary>
        /// Protected, so ListItem itself is built only as part of a subclass.
        /// </summary>
        protected ListItem()
        {
        }
    }

    public class SubtitleListItem : ListItem
    {
        public SubtitleListItem()
        { }
    }

    public class LongTextListItem : ListItem
    {
        public LongTextListItem()
        { }
    }

    public class ImageSubtitleListItem : ListItem
    {
        public ImageSubtitleListItem()
        { }
    }

    public class ImageTitleListItem : ListItem
    {
        public ImageTitleListItem()
        { }
    }

    public class RightImageSubtitleListItem : ListItem
    {
        public RightImageSubtitleListItem()
        { }
    }

    public class RightImageTitleListItem : ListItem
    {
        public RightImageTitleListItem()
        { }
    }
}
