/*
 * Holds the state behind a searchable multi-select combo box: the full item list, the filtered
 * query list and the selection, and translates between these and the comma-separated text the view
 * shows. The view calls in when the user types or clicks, and the controller calls back into the
 * view to change the selection, update the text and close the dropdown. Items are matched to text
 * by Name or by a display name shaped by DisplayNameOption, with a tab separating the two in
 * entries built by GetFullString. The controller subscribes to entity notifications for each
 * origin type of its items, adding created entities and dropping deleted ones until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using Fenmelor.DataModel;
using Fenmelor.Notification;

namespace Fenmelor.Forms.Controls
{
    public class CooleComboBoxController : IDisposable
    {
        /// <summary>
        /// One subscription per entry in VisibleTypes; null until the constructor calls
        /// SubscribeEntityNotifications, which must happen before any type is added.
        /// </summary>
        protected List<IDisposable> _Subscriptions;

        /// <summary>
        /// Receives every selection, text and dropdown change the controller makes; set in the
        /// constructor.
        /// </summary>
        protected ICooleComboBoxView View { get; set; }

        // Lists with items
        public List<IComboBoxItem> Items { get; set; }

        /// <summary>
        /// Last provider passed to AddItems(IComboBoxItemProvider); each such call, including the
        /// one OnEntityChanged makes for a new entity, replaces it.
        /// </summary>
        public IComboBoxItemProvider Provider { get; set; }

        /// <summary>
        /// The first entry serves as the anchor for shift-click range selection.
        /// </summary>
        public List<IComboBoxItem> SelectedItems { get; set; }

        /// <summary>
        /// Result of the last QueryPattern call in display order; shift-click ranges index into
        /// this list, so it must match what the dropdown shows.
        /// </summary>
        public List<IComboBoxItem> QueryItems { get; set; }

        public IComboBoxItem LastClickedItem { get; set; }

        // Configure combobox
        public CooleComboBoxSelectionModeEnum SelectionMode { get; set; } 
        public CooleComboBoxMultiSelectionLogic SelectionLogic { get; set; }
        /// <summary>
        /// Origin types of the items added so far; each has one notification subscription, and a
        /// newly created entity is only added when its first item's origin type is listed here.
        /// </summary>
        public List<Type> VisibleTypes { get; set; }
        public CooleComboBoxDisplayNameEnum DisplayNameOption { get; set; }
        /// <summary>
        /// Pattern of the last QueryPattern call; empty means the query list is unfiltered, which
        /// OnEntityChanged checks before appending new items to QueryItems.
        /// </summary>
        public string CurrentPattern { get; set; }

        /// <summary>
        /// When true, GetOutputString writes each matched item's display name instead of its Name.
        /// </summary>
        public bool ReturnDisplayNameForGrid { get; set; }

        /// <summary>
        /// InitVisibleTypes must run before SubscribeEntityNotifications, which iterates
        /// VisibleTypes; with the list still empty that call only creates the subscription list, so
        /// later AddVisibleType calls have somewhere to store their subscriptions.
        /// </summary>
        public CooleComboBoxController(ICooleComboBoxView view)
        {
            View = view;
            Items = new List<IComboBoxItem>();
            Provider = null;
            SelectedItems = new List<IComboBoxItem>();
            QueryItems = new List<IComboBoxItem>();
            CurrentPattern = "";
            SelectionMode = CooleComboBoxSelectionModeEnum.Multiple;
            SelectionLogic = CooleComboBoxMultiSelectionLogic.And;
            ReturnDisplayNameForGrid = false;

            InitVisibleTypes();
            SubscribeEntityNotifications();
        }

        protected void InitVisibleTypes()
        {
            VisibleTypes = new List<Type>();
        }

        /// <summary>
        /// Rebuilds all subscriptions: disposes any existing ones, creates a fresh list and
        /// subscribes once per visible type.
        /// </summary>
        public void SubscribeEntityNotifications()
        {
            if (_Subscriptions != null)
            {
                DisposeSubscriptions();
            }

            _Subscriptions = new List<IDisposable>();

            foreach (var type in VisibleTypes)
            {
                SubscribeNotificationsForType(type);
            }
        }

        /// <summary>
        /// Connects OnEntityChanged to the notification center's entity stream narrowed by WithType
        /// for this type and keeps the handle so Dispose can end it. Subscribing twice for one type
        /// would deliver each notification twice, which is why AddVisibleType checks VisibleTypes
        /// first.
        /// </summary>
        public void SubscribeNotificationsForType(Type type)
        {
            _Subscriptions.Add(
                NotificationCenter.Instance.EntityNotifications
                    .WithType(type)
                    .Subscribe((EntityNotification notification) => OnEntityChanged(notification))
            );
        }

        public void Dispose()
        {
            DisposeSubscriptions();
        }

        /// <summary>
        /// Ends every stored subscription; the list itself is kept and is only replaced by the next
        /// SubscribeEntityNotifications call.
        /// </summary>
        protected void DisposeSubscriptions()
        {
            foreach (var subscription in _Subscriptions)
            {
                subscription.Dispose();
            }
        }

        /// <summary>
        /// Reacts only to New and Deleted. For a new entity with no item yet, a provider is built
        /// from it, and its items are added only if there is at least one and the first one's
        /// origin type is visible; when no filter pattern is active, that first item is also
        /// appended to the query list so an open dropdown shows it. A deleted entity's item is
        /// removed from Items only; the selection and query list are left as they are.
        /// </summary>
        private void OnEntityChanged(EntityNotification notification)
        {
            if(notification.Action != CausingAction.New && notification.Action != CausingAction.Deleted)
            {
                return;
            }

            IComboBoxItem element = FindItem(notification.Entity as IEntity);

            if(notification.Action == CausingAction.New)
            {
                if (element == null)
                {
                    IComboBoxItemProvider provider = ComboBoxItemProviderFactory.CreateProvider(notification.Entity);
                    if (provider.Items.Count() > 0 && IsTypeAllowed(provider.Items.First()))
                    {
                        // This also makes the new entity's provider the controller's Provider.
                        AddItems(provider);

                        if (CurrentPattern == "")
                        {
                            QueryItems.Add(provider.Items.First());
                        }
                    }
                }
            }
            else if (element != null && notification.Action == CausingAction.Deleted)
            {
                if(Items.Contains(element))
                {
                    RemoveItem(element);
                }
            }
        }

        /// <summary>
        /// Ctrl toggles the clicked item, Shift selects a range, and either only applies in
        /// Multiple mode. Range example: QueryItems A, B, C, D, E, F with E first in SelectedItems;
        /// shift-clicking B gives indices 1 to 4 and selects B, C, D and E.
        /// </summary>
        public void OnItemClicked(ItemClickedEventArgs e, bool bCtrl, bool bShift)
        {
            bool bMultipleSelectionKey = bCtrl | bShift;

            if (SelectionMode == CooleComboBoxSelectionModeEnum.Multiple && bMultipleSelectionKey)
            {
                if (bCtrl)
                {
                    AddOrRemoveSelectionItem(e.Item);                    
                }
                else if (bShift)
                {
                    // With an empty query list there is nothing to index, so the click is ignored.
                    if (QueryItems.Count == 0)
                    {
                        return;
                    }

                    // The anchor is the first selected item, or the top of the query list when
                    // nothing is selected.
                    IComboBoxItem lastSelectedItem = QueryItems[0];

                    if (SelectedItems.Count > 0)
                    {
                        lastSelectedItem = SelectedItems.First();
                    }

                    // Only the view is cleared here; SelectedItems keeps its entries, and
                    // AddSelectionItem skips those already in it.
                    View.ClearSelection();

                    int start = -1;
                    int end = -1;

                    GetQueryItemsRange(lastSelectedItem, e.Item, out start, out end);

                    for(int i = start; i <= end; i++)
                    {
                        IComboBoxItem item = QueryItems[i];
                        AddSelectionItem(item);
                    }
                }

                // After a modifier click the text is updated but the dropdown stays open for
                // further clicks.
                View.UpdateSelectionText();
            }
            else
			{
				// A plain click, or any click in single-selection mode, makes the clicked item the
				// whole selection in the view, ends editing and closes the dropdown.
				View.ClearSelection();
				AddSelectionItem(e.Item);
                View.UpdateSelectionText();
                View.FinishEdit(false);
				View.CloseUp();
			}
        }

        public void AddSelectionItem(IComboBoxItem item)
        {
            // Null items and duplicates are kept out of SelectedItems, but the view is told in
            // every case.
            if (!SelectedItems.Contains(item) && item != null)
            {
                SelectedItems.Add(item);
            }

            View.AddSelectionItem(item);
        }

        /// <summary>
        /// Unlike AddSelectionItem, there is no null or duplicate check; every item goes into both
        /// the list and the view.
        /// </summary>
        public void AddSelectionItems(IEnumerable<IComboBoxItem> items)
        {
            SelectedItems.AddRange(items);

            foreach (IComboBoxItem item in items)
            {
                View.AddSelectionItem(item);
            }
        }

        public void AddOrRemoveSelectionItem(IComboBoxItem item)
        {
            if (!SelectedItems.Contains(item))
            {
                SelectedItems.Add(item);
                View.AddSelectionItem(item);
            }
            else
            {
                SelectedItems.Remove(item);
                View.RemoveSelectionItem(item);
            }
        }

        /// <summary>
        /// Registers the item's origin type and subscribes to its notifications the first time that
        /// type is seen; a null item or one without an origin type is ignored.
        /// </summary>
        public void AddVisibleType(IComboBoxItem item)
        {
            if (item == null)
            {
                return;
            }
            Type originType = item.GetOriginType();

            if (originType != null)
            {
                if (!VisibleTypes.Contains(originType))
                {
                    VisibleTypes.Add(originType);

                    SubscribeNotificationsForType(originType);
                }
            }
        }

        public void AddItem(IComboBoxItem item)
        {
            Items.Add(item);

            AddVisibleType(item);
        }

        public void AddItems(IEnumerable<IComboBoxItem> elements)
        {
            // Only the first element's origin type is registered, so a sequence mixing origin
            // types gets notifications and IsTypeAllowed approval for that type alone.
            Items.AddRange(elements);

            AddVisibleType(elements.FirstOrDefault());
        }

        public void AddItems(IComboBoxItemProvider provider)
        {
            Provider = provider;
            AddItems(provider.Items);
        }

        /// <summary>
        /// Removes the item from Items only; the selection, query list and subscriptions are
        /// unchanged.
        /// </summary>
        public void RemoveItem(IComboBoxItem item)
        {
            Items.Remove(item);
        }

        public void ClearSelectedItems()
        {
            SelectedItems.Clear();
        }

        /// <summary>
        /// Exact match on the origin type as registered by AddVisibleType.
        /// </summary>
        protected bool IsTypeAllowed(IComboBoxItem item)
        {
            return VisibleTypes.Contains(item.GetOriginType());
        }

        /// <summary>
        /// Two conditions: the origin's runtime type must equal requestedType exactly, so a
        /// subclass fails, and that runtime type must implement at least one interface listed in
        /// VisibleTypes; class entries in VisibleTypes never satisfy the second test.
        /// </summary>
        protected bool IsRequestedType(IComboBoxItem element, Type requestedType)
        {
            if (element.GetOrigin().GetType() != requestedType)
            {
                return false;
            }
            bool isVisible = false;
            foreach (Type storedType in VisibleTypes)
            {
                if (element.GetOrigin().GetType().GetInterfaces().Where(x => x.Equals(storedType)).FirstOrDefault() != null)
                {
                    isVisible = true;
                    break;
                }
            }

            if (!isVisible)
            {
                return false;
            }
            return true;
        }

        public IComboBoxItem FindItem(IEntity entity)
        {
            return Items.Where(item => item.GetOrigin() == entity).FirstOrDefault();
        }

        /// <summary>
        /// Matches under the current DisplayNameOption and is case-sensitive, so changing the
        /// option changes which strings resolve.
        /// </summary>
        public IComboBoxItem FindItem(string strElement)
        {
            return Items.Where(el => GetItemDisplayName(el) == strElement).FirstOrDefault();
        }

        /// <summary>
        /// Compares only the provider's first item against each item by Name and runtime class;
        /// returns the first matching index or -1.
        /// </summary>
        public int FindItem(IComboBoxItemProvider provider)
        {
            IComboBoxItem entry = provider.Items.FirstOrDefault();
            for (int i = 0; i < Items.Count; i++)
            {
                IComboBoxItem item = Items[i];
                if (entry.Name == item.Name && entry.GetType() == item.GetType())
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Example: "Ma, Ph, xx" yields the items whose display names are Ma and Ph; unmatched
        /// parts are dropped, repeats are kept, and null gives an empty list.
        /// </summary>
        public List<IComboBoxItem> GetItemsFromString(string strItems)
        {
            List<IComboBoxItem> result = new List<IComboBoxItem>();

            if (strItems == null)
            {
                return result;
            }

            string[] arStr = strItems.Split(',');

            foreach (string str in arStr)
            {
                string trimmedPart = str.Trim();

                IComboBoxItem item = FindItem(trimmedPart);

                if (item != null)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Example with Name "Ma" and LongName "Mathematics": ShortName gives "Ma", LongName gives
        /// "Mathematics" (or "Ma" if LongName is empty), any other option gives "Ma/Mathematics".
        /// </summary>
        public string GetItemDisplayName(IComboBoxItem e)
        {
            switch (DisplayNameOption)
            {
                case CooleComboBoxDisplayNameEnum.ShortName:
                    return e.Name;
                case CooleComboBoxDisplayNameEnum.LongName:
                    if (e.LongName == "")
                    {
                        return e.Name;
                    }
                    return e.LongName;
                default:
                    return e.Name + "/" + e.LongName;
            }
        }

        /// <summary>
        /// Example with items Ma and Ph and ',' builds "Ma, Ph, ", then trimming gives "Ma, Ph".
        /// The trim also strips separator characters at the start of the first name or the end of
        /// the last.
        /// </summary>
        public string GetDisplayString(List<IComboBoxItem> items, char separator)
        {
            StringBuilder sb = new StringBuilder();

            foreach (IComboBoxItem item in items)
            {
                sb.Append(GetItemDisplayName(item) + separator + " ");
            }
            return sb.ToString().Trim(' ').Trim(separator);
        }

        /// <summary>
        /// Each entry is Name, tab, display name, so GetSearchString and GetOutputString can
        /// recover the part before the tab.
        /// </summary>
        public string GetFullString(List<IComboBoxItem> items, char separator)
        {
            StringBuilder sb = new StringBuilder();

            foreach (IComboBoxItem item in items)
            {
                sb.Append(item.Name + "\t" + GetItemDisplayName(item) + separator + " ");
            }
            return sb.ToString().Trim(' ').Trim(separator);
        }

        /// <summary>
        /// Turns two items into an ascending, inclusive index pair in QueryItems; an item not in
        /// the list counts as index 0, so the range then reaches the top of the list. Always
        /// returns true.
        /// </summary>
        public bool GetQueryItemsRange(IComboBoxItem item1, IComboBoxItem item2, out int Start, out int End)
        {
            Start = -1;
            End = -1;

            Start = QueryItems.IndexOf(item1);
            if (Start == -1)
            {
                Start = 0;
            }

            End = QueryItems.IndexOf(item2);
            if (End == -1)
            {
                End = 0;
            }

            if (Start > End)
            {
                int helper = Start;
                Start = End;
                End = helper;
            }

            return true;
            
        }

        /// <summary>
        /// Returns the text before the first tab, turning a GetFullString entry back into a Name;
        /// text without a tab is returned unchanged.
        /// </summary>
        protected string GetSearchString(string strIn)
        {
            if (!strIn.Contains('\t'))
            {
                return strIn;
            }

            string[] strArr = strIn.Split('\t');
            if (strArr == null || strArr.Length < 2)
            {
                return strIn;
            }

            return strArr[0];

        }

        /// <summary>
        /// Replaces the last comma-separated part of the view text, the one being typed, with the
        /// item's display name and rejoins with ", ". Example: "Ma, Ph, c" with display name "Ch"
        /// gives "Ma, Ph, Ch"; empty text gives the display name alone.
        /// </summary>
        public string AddItemToText(IComboBoxItem item)
        {
            string[] arStr = View.ComboBoxText.Split(',');
            string[] arStr0 = new string[arStr.Length];

            for (int i = 0; i < arStr.Length; i++)
            {
                arStr0[i] = arStr[i].Trim(' ');
            }

            arStr0[arStr0.Length - 1] = GetItemDisplayName(item);

            StringBuilder sb = new StringBuilder();
            foreach (string str in arStr0)
            {
                sb.Append(str + ", ");
            }

            return sb.ToString().Trim(' ').Trim(',');
        }

        /// <summary>
        /// Resolves each comma-separated part by Name, not display name: first an exact match, then
        /// a case-insensitive one via ToLower, after dropping any tab suffix. With requestedType
        /// set, only items passing IsRequestedType are kept. Unmatched parts are skipped and
        /// Distinct removes repeated items.
        /// </summary>
        public List<IComboBoxItem> GetSelectedItems(string input, Type requestedType = null)
        {
            if (input == null || input == "")
            {
                return new List<IComboBoxItem>();
            }

            List<IComboBoxItem> items = new List<IComboBoxItem>();
            string[] arStr = input.Split(',');

            string[] trimmedParts = new string[arStr.Length];

            for (int i = 0; i < arStr.Length; i++)
            {                
                trimmedParts[i] = GetSearchString(arStr[i].Trim(' '));

                IComboBoxItem element = Items.Where(e => e.Name.Equals(trimmedParts[i])).FirstOrDefault();

                if (element == null)
                {
                    element = Items.Where(e => e.Name.ToLower().Equals(trimmedParts[i].ToLower())).FirstOrDefault();
                }

                if (element != null)
                {
                    if (requestedType != null)
                    {
                        if (IsRequestedType(element, requestedType))
                        {
                            items.Add(element);                            
                        }
                    }
                    else
                    {
                        items.Add(element);
                    }
                }
            }

            items = items.Distinct().ToList();

            return items;
        }

        /// <summary>
        /// Keeps items that match the pattern and sorts by Order1, TypeKey and SortKey ascending,
        /// then Order2 descending; descending applies to that last key only. The result replaces
        /// QueryItems, items in toHide are removed, and the pattern is recorded for
        /// OnEntityChanged.
        /// </summary>
        public List<IComboBoxItem> QueryPattern(string pattern, List<IComboBoxItem> toHide = null)
        {
            var res = from entry in Items
                      where entry.Matches(pattern)
                      orderby entry.Order1(pattern), entry.TypeKey, entry.SortKey, entry.Order2(pattern) descending
                      select entry;

            QueryItems = res.ToList<IComboBoxItem>();

            if (toHide != null)
            {
                QueryItems.RemoveAll(item => toHide.Contains(item));
            }
            
            CurrentPattern = pattern;

            return QueryItems;
        }

        /// <summary>
        /// Each part's text before a tab is looked up by display name, in SelectedItems first and
        /// then Items, so a selected item wins when two share a display name. A match is written as
        /// Name, or as display name when ReturnDisplayNameForGrid is set; unmatched text is copied
        /// as is. In single mode the whole text is one entry, so its commas are kept.
        /// </summary>
        public string GetOutputString(string internalText)
        {
            string[] arStr = null;
            if (SelectionMode == CooleComboBoxSelectionModeEnum.Multiple)
            {
                arStr = internalText.Split(',');
            }
            else
            {
                arStr = new string[] { internalText };
            }

            StringBuilder sb = new StringBuilder();

            int iIndex = 0;

            foreach (string s in arStr)
            {
                string s0 = s.Trim();
                string[] arStr0 = s0.Split('\t');
                IComboBoxItem item = null;
                if (SelectedItems != null)
                {
                    item = SelectedItems.Where(el => GetItemDisplayName(el) == arStr0[0]).FirstOrDefault();
                }

                if (item == null)
                {
                    item = Items.Where(el => GetItemDisplayName(el) == arStr0[0]).FirstOrDefault();
                }
                
                if (iIndex > 0)
                {
                    sb.Append(", ");
                }
                if (item == null)
                {
                    sb.Append(arStr0[0]);
                }
                else if(ReturnDisplayNameForGrid)
                {
                    sb.Append(GetItemDisplayName(item));
                }
		        else
		        {
                    sb.Append(item.Name);
		        }
                iIndex++;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Passes the slots to every item, then has the view redraw so items reflect them.
        /// </summary>
        public void SetScheduleSlots(IEnumerable<ScheduleSlot> slots)
        {
            foreach (IComboBoxItem item in Items)
            {
                item.SetScheduleSlots(slots);
            }

            View.InvalidateItems();
        }
    }
}
