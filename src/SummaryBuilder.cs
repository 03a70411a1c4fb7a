/*
 * Collects summary entries in order. Each entry is a content string with an optional header and
 * coloured or styled index ranges. The AddItem overloads build an item and append it; those that
 * build one return it so the caller can adjust it. Constructors taking a header mark the item
 * expandable. Items exposes the list itself, so callers can read or change it directly.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace UtilityClassLibrary
{
    public class SummaryBuilder
    {
        /// <summary>
        /// Returned directly by Items, not copied.
        /// </summary>
        private List<SummaryItem> items = new List<SummaryItem>();
        public List<SummaryItem> Items {
            get { return items; } 
        }

        public SummaryBuilder() {

        }
        public SummaryItem AddItem(string content) {
            SummaryItem item = new SummaryItem(content);
            items.Add(item);
            return item;
        }

        public SummaryItem AddItem(string content, List<SummaryItem.FormattedRegion> regions) {
            SummaryItem item = new SummaryItem(content, regions);
            items.Add(item);
            return item;
        }

        public SummaryItem AddItem(string content, string header) {
            SummaryItem item = new SummaryItem(content, header);
            items.Add(item);
            return item;
        }

        public SummaryItem AddItem(string content, string header, List<SummaryItem.FormattedRegion> regions) {
            SummaryItem item = new SummaryItem(content, header, regions);
            items.Add(item);
            return item;
        }

        public void AddItem(SummaryItem item) {
            items.Add(item);
        }


        public class SummaryItem
        {

            private string itemContent = "";
            private string itemHeader = "";

            /// <summary>
            /// Set true only by the header constructors; the setter can change it afterwards.
            /// </summary>
            private bool isExpandable = false;

            /// <summary>
            /// Each item starts with its own empty list; the Regions setter replaces the list
            /// object itself.
            /// </summary>
            private List<FormattedRegion> formattedRegions = new List<FormattedRegion>();

            public List<FormattedRegion> Regions {
                get { return formattedRegions; }
                set { formattedRegions = value; }
            }

            public string Header {
                get { return itemHeader; }
                set { itemHeader = value; }
            }

            public string Content {
                get { return itemContent; }
                set { itemContent = value; }
            }

            public bool IsExpandable {
                get { return isExpandable; }
                set { isExpandable = value; }
            }


            /// <summary>
            /// IS_NORMAL is the first member, so a region whose style was never set reads as
            /// IS_NORMAL.
            /// </summary>
            public enum ItemStyle {
                IS_NORMAL, IS_BOLD, IS_ITALIC
            }

            public SummaryItem(string content) {
                itemContent = content;
            }

            public SummaryItem() {

            }

            public SummaryItem(string  content, List<FormattedRegion> regions) {
                itemContent = content;
                // InsertRange copies the region references into this item's own list. Later
                // changes to the caller's list don't reach the item, but the region objects are
                // shared. A null list throws ArgumentNullException.
                formattedRegions.InsertRange(0, regions);
            }

            public SummaryItem(string content, string header) {
                itemContent = content;
                itemHeader = header;
                isExpandable = true;
            }

            public SummaryItem(string content, string header, List<FormattedRegion> regions) {
                itemContent = content;
                itemHeader = header;
                isExpandable = true;
                formattedRegions.InsertRange(0, regions);

            }

            /// <summary>
            /// Marks a span of the content by from and to indexes, with a colour and a style;
            /// indexes are stored as given.
            /// </summary>
            public class FormattedRegion
            {
                public int fromIdx;
                public int toIdx;
                /// <summary>
                /// Both constructors overwrite this black default.
                /// </summary>
                public System.Windows.Media.Color colourVal = Brushes.Black.Color;

                public ItemStyle style;

                /// <summary>
                /// Leaves style at IS_NORMAL.
                /// </summary>
                public FormattedRegion(int from, int to, System.Windows.Media.Color colour ) {
                    fromIdx = from;
                    toIdx = to;
                    colourVal = colour;
                }

                public FormattedRegion(int from, int to, System.Windows.Media.Color colour, ItemStyle itemStyle)
                {
                    fromIdx = from;
                    toIdx = to;
                    colourVal = colour;
                    style = itemStyle;
                }               
            }

        }
    }
}
