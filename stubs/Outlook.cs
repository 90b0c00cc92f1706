// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook). Outlook can't run here,
// so this keeps real stores, folders and items in memory and in plain XML store files, with only
// the members that the add-in, the host in example/ and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using OfficeCore = Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderDeletedItems, olFolderSentMail, olFolderInbox, olFolderCalendar, olFolderContacts,
        olFolderJournal, olFolderNotes, olFolderTasks, olPublicFoldersAllPublicFolders
    }

    public enum OlItemType
    {
        olMailItem, olAppointmentItem, olContactItem, olTaskItem, olJournalItem, olNoteItem, olPostItem
    }

    public delegate void ApplicationEvents_11_QuitEventHandler();
    public delegate void ExplorerEvents_10_CloseEventHandler();
    public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer Explorer);
    public delegate void FoldersEvents_FolderAddEventHandler(MAPIFolder Folder);
    public delegate void FoldersEvents_FolderChangeEventHandler(MAPIFolder Folder);
    public delegate void FoldersEvents_FolderRemoveEventHandler();

    public interface ApplicationEvents_11_Event
    {
        event ApplicationEvents_11_QuitEventHandler Quit;
    }

    public interface ExplorerEvents_10_Event
    {
        event ExplorerEvents_10_CloseEventHandler Close;
    }

    /// <summary>
    /// Raises an event to the add-ins as Outlook does: a handler that fails is reported on stderr
    /// and passed over, and the other handlers and Outlook go on.
    /// </summary>
    internal static class AddInEvents
    {
        internal static void Raise(Delegate Handlers, params object[] Args)
        {
            if (Handlers == null) return;
            foreach (Delegate Handler in Handlers.GetInvocationList())
            {
                try { Handler.DynamicInvoke(Args); }
                catch (System.Reflection.TargetInvocationException Exc)
                {
                    Console.Error.WriteLine("Add-in failed in an event: " + Exc.InnerException.Message);
                }
            }
        }
    }

    /// <summary>
    /// Opens its default store from the file the host names, and writes every open store back
    /// when it quits.
    /// </summary>
    public class Application : ApplicationEvents_11_Event
    {
        private readonly NameSpace MNs;
        private ApplicationEvents_11_QuitEventHandler MQuit;
        internal bool MBQuit;

        /// <summary>
        /// Takes the path of a store file, whereas Outlook's Application is created through COM
        /// with no arguments and opens the profile's stores.
        /// </summary>
        public Application(string StrStoreFile)
        {
            MNs = new NameSpace();
            MNs.AddStore(StrStoreFile);
            Explorers = new Explorers(this);
        }

        event ApplicationEvents_11_QuitEventHandler ApplicationEvents_11_Event.Quit
        {
            add { MQuit += value; }
            remove { MQuit -= value; }
        }

        public Explorers Explorers { get; private set; }

        /// <summary>
        /// Type is ignored and the one NameSpace comes back for any string, whereas Outlook
        /// supports only "MAPI".
        /// </summary>
        public NameSpace GetNamespace(string Type)
        {
            return MNs;
        }

        /// <summary>The explorer opened last that is still open; Outlook starts with one.</summary>
        public Explorer ActiveExplorer()
        {
            // Gives the explorer opened last that is still open, or null, whereas Outlook gives
            // the topmost explorer on the desktop.
            return Explorers.Open().LastOrDefault();
        }

        public void Quit()
        {
            if (MBQuit) return;
            MBQuit = true;
            AddInEvents.Raise(MQuit);
            MNs.SaveAll();
        }
    }

    public class Explorers
    {
        private readonly Application MApp;
        private readonly List<Explorer> MList = new List<Explorer>();

        public event ExplorersEvents_NewExplorerEventHandler NewExplorer;

        internal Explorers(Application App)
        {
            MApp = App;
            MList.Add(new Explorer(App));
        }

        internal IEnumerable<Explorer> Open() { return MList.Where(E => !E.MBClosed); }

        /// <summary>
        /// Folder is ignored, so the new explorer shows no folder, whereas Outlook opens the new
        /// explorer on the given folder.
        /// </summary>
        public Explorer Add(object Folder)
        {
            Explorer ExplorerNew = new Explorer(MApp);
            MList.Add(ExplorerNew);
            AddInEvents.Raise(NewExplorer, ExplorerNew);
            return ExplorerNew;
        }
    }

    /// <summary>
    /// A plain window showing the command bars that add-ins put on it. Closing it raises Close,
    /// and closing the last one quits the Application.
    /// </summary>
    public class Explorer : ExplorerEvents_10_Event
    {
        private readonly Application MApp;
        private readonly System.Windows.Forms.Form MWindow;
        private ExplorerEvents_10_CloseEventHandler MClose;
        internal bool MBClosed;

        internal Explorer(Application App)
        {
            MApp = App;
            MWindow = new System.Windows.Forms.Form();
            MWindow.Text = "Outlook";
            MWindow.ClientSize = new System.Drawing.Size(640, 400);
            MWindow.FormClosed += delegate { OnClosed(); };
            CommandBars = new OfficeCore.CommandBars(MWindow);
        }

        event ExplorerEvents_10_CloseEventHandler ExplorerEvents_10_Event.Close
        {
            add { MClose += value; }
            remove { MClose -= value; }
        }

        public OfficeCore.CommandBars CommandBars { get; private set; }

        /// <summary>
        /// Shows the window and runs it, with any other explorer, until Outlook quits. The add-in's
        /// windows run on a thread of their own, and under Mono's X11 driver a thread waiting on
        /// the display can take the event another thread's scrolling waits for; so this thread
        /// looks at its events only between short pauses.
        /// </summary>
        public void Display()
        {
            MWindow.Show();
            // Outlook's Display returns once the window is shown, but this loop keeps the caller
            // here, looking at window events every 50 ms until the Application quits.
            while (!MApp.MBQuit)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        public void Close()
        {
            if (MWindow.Visible) MWindow.Close();
            else OnClosed();
        }

        private void OnClosed()
        {
            if (MBClosed) return;
            MBClosed = true;
            AddInEvents.Raise(MClose);
            if (!MApp.Explorers.Open().Any()) MApp.Quit();
        }
    }

    public class Inspector
    {
    }

    /// <summary>
    /// Every open store, whose root folders make up Folders. The first store is the default one.
    /// </summary>
    public class NameSpace
    {
        private readonly List<Store> MStores = new List<Store>();

        internal NameSpace()
        {
            Folders = new Folders(null);
        }

        public Folders Folders { get; private set; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            // Only folders marked with a DefaultFolder type are found, and a new store marks only
            // Deleted Items, so asking for the Inbox or Calendar throws here, whereas an Outlook
            // default store has all of them.
            MAPIFolder Mapifold = MStores[0].Root.Subtree().FirstOrDefault(F => F.MDefaultFolder == FolderType);
            if (Mapifold == null) throw new COMException("The default store has no folder of type " + FolderType + ".");
            return Mapifold;
        }

        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore)
        {
            MAPIFolder Mapifold = StoresOf(EntryIDStore).SelectMany(S => S.Root.Subtree())
                .FirstOrDefault(F => F.EntryID == EntryIDFolder);
            if (Mapifold == null) throw new COMException("The folder " + EntryIDFolder + " does not exist.");
            return Mapifold;
        }

        public object GetItemFromID(string EntryIDItem, object EntryIDStore)
        {
            OutlookItem Item = StoresOf(EntryIDStore).SelectMany(S => S.Root.Subtree())
                .SelectMany(F => F.Items.MList).FirstOrDefault(I => I.EntryID == EntryIDItem);
            if (Item == null) throw new COMException("The item " + EntryIDItem + " does not exist.");
            return Item;
        }

        /// <summary>
        /// Opens the store file, or creates it as "Personal Folders" with a Deleted Items folder.
        /// </summary>
        public void AddStore(object Store)
        {
            string StrPath = (string)Store;
            XElement XStore;
            if (File.Exists(StrPath))
            {
                XStore = XDocument.Load(StrPath).Root;
            }
            else
            {
                XStore = new XElement("Store", new XAttribute("Name", "Personal Folders"),
                    new XElement("Folder", new XAttribute("Name", "Deleted Items"),
                        new XAttribute("DefaultFolder", OlDefaultFolders.olFolderDeletedItems)));
                new XDocument(XStore).Save(StrPath);
            }
            Store StoreNew = new Store(this, StrPath);
            StoreNew.Root = MAPIFolder.FromXml(this, StoreNew, null, XStore);
            MStores.Add(StoreNew);
            Folders.Attach(StoreNew.Root);
        }

        /// <summary>Writes the store back to its file and closes it.</summary>
        public void RemoveStore(MAPIFolder Folder)
        {
            Store StoreT = MStores.First(S => S.Root == Folder);
            StoreT.Save();
            MStores.Remove(StoreT);
            Folders.Detach(Folder);
        }

        internal void SaveAll()
        {
            foreach (Store StoreT in MStores) StoreT.Save();
        }

        private IEnumerable<Store> StoresOf(object EntryIDStore)
        {
            string IdStore = EntryIDStore as string;
            return MStores.Where(S => string.IsNullOrEmpty(IdStore) || S.Id == IdStore);
        }
    }

    internal class Store
    {
        public readonly NameSpace Ns;
        public readonly string Path;
        public readonly string Id = NewId();
        public MAPIFolder Root;

        public Store(NameSpace NsT, string PathT)
        {
            Ns = NsT;
            Path = PathT;
        }

        public MAPIFolder DeletedItems()
        {
            return Root.Subtree().FirstOrDefault(F => F.MDefaultFolder == OlDefaultFolders.olFolderDeletedItems);
        }

        public void Save()
        {
            // Only each item's class, subject and read state go into the file, so any other item
            // state is lost once the store is saved and opened again, unlike an Outlook store,
            // which keeps all of an item's properties.
            XElement XStore = Root.ToXml();
            XStore.Name = "Store";
            XStore.Attribute("ItemType").Remove();
            new XDocument(XStore).Save(Path);
        }

        public static string NewId()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }
    }

    public class MAPIFolder
    {
        internal readonly NameSpace MNs;
        internal Store MStore;
        internal MAPIFolder MParent;
        internal OlDefaultFolders? MDefaultFolder;
        private string MName;

        internal MAPIFolder(NameSpace Ns, Store StoreT, string Name, OlItemType Itemtype)
        {
            MNs = Ns;
            MStore = StoreT;
            MName = Name;
            DefaultItemType = Itemtype;
            EntryID = Store.NewId();
            Folders = new Folders(this);
            Items = new Items(this);
        }

        public string EntryID { get; internal set; }
        public string StoreID { get { return MStore.Id; } }
        public OlItemType DefaultItemType { get; private set; }
        public Folders Folders { get; private set; }
        public Items Items { get; private set; }
        public int UnReadItemCount { get { return Items.MList.Count(I => I.UnRead); } }

        /// <summary>The parent folder, or the NameSpace for a store's root folder.</summary>
        public object Parent { get { return MParent != null ? (object)MParent : MNs; } }

        public string Name
        {
            get { return MName; }
            set
            {
                if (value == MName) return;
                if (MParent != null && MParent.Folders.Named(value) != null)
                    throw new COMException("A folder named " + value + " already exists.");
                MName = value;
                if (MParent != null) MParent.Folders.OnChange(this);
            }
        }

        /// <summary>
        /// Inside one store the folder keeps its ids; into another store it is copied with new
        /// ids and the original is removed.
        /// </summary>
        public MAPIFolder MoveTo(MAPIFolder DestinationFolder)
        {
            // Returns the moved folder, or its copy when the stores differ, whereas Outlook's
            // MoveTo returns nothing.
            CheckDestination(DestinationFolder);
            if (DestinationFolder.MStore != MStore)
            {
                MAPIFolder MapifoldCopy = CopyTo(DestinationFolder);
                MParent.Folders.Detach(this);
                return MapifoldCopy;
            }
            MParent.Folders.Detach(this);
            MName = DestinationFolder.Folders.FreeName(MName);
            DestinationFolder.Folders.Attach(this);
            return this;
        }

        /// <summary>Copies the folder, its subfolders and its items, all with new ids.</summary>
        public MAPIFolder CopyTo(MAPIFolder DestinationFolder)
        {
            CheckDestination(DestinationFolder);
            MAPIFolder MapifoldCopy = FromXml(MNs, DestinationFolder.MStore, null, ToXml());
            MapifoldCopy.MName = DestinationFolder.Folders.FreeName(MName);
            DestinationFolder.Folders.Attach(MapifoldCopy);
            return MapifoldCopy;
        }

        /// <summary>Moves the folder into Deleted Items, or removes it for good from there.</summary>
        public void Delete()
        {
            if (MParent == null) throw new COMException("A store's top folder can't be deleted.");
            MAPIFolder MapifoldDI = MStore.DeletedItems();
            if (MapifoldDI == null || IsIn(MapifoldDI)) MParent.Folders.Detach(this);
            else MoveTo(MapifoldDI);
        }

        internal bool IsIn(MAPIFolder MapifoldAncestor)
        {
            for (MAPIFolder F = this; F != null; F = F.MParent)
                if (F == MapifoldAncestor) return true;
            return false;
        }

        internal IEnumerable<MAPIFolder> Subtree()
        {
            yield return this;
            foreach (MAPIFolder Sub in Folders.MList.SelectMany(F => F.Subtree())) yield return Sub;
        }

        private void CheckDestination(MAPIFolder DestinationFolder)
        {
            if (MParent == null || DestinationFolder.IsIn(this))
                throw new COMException("The folder " + MName + " can't go into " + DestinationFolder.Name + ".");
        }

        internal XElement ToXml()
        {
            XElement XFolder = new XElement("Folder", new XAttribute("Name", MName),
                new XAttribute("ItemType", DefaultItemType));
            if (MDefaultFolder != null) XFolder.Add(new XAttribute("DefaultFolder", MDefaultFolder));
            foreach (OutlookItem Item in Items.MList)
                XFolder.Add(new XElement("Item", new XAttribute("Class", Item.GetType().Name),
                    new XAttribute("Subject", Item.Subject ?? ""), new XAttribute("UnRead", Item.UnRead)));
            foreach (MAPIFolder Sub in Folders.MList) XFolder.Add(Sub.ToXml());
            return XFolder;
        }

        internal static MAPIFolder FromXml(NameSpace Ns, Store StoreT, MAPIFolder Parent, XElement XFolder)
        {
            XAttribute XType = XFolder.Attribute("ItemType");
            MAPIFolder Mapifold = new MAPIFolder(Ns, StoreT, (string)XFolder.Attribute("Name"),
                XType != null ? (OlItemType)Enum.Parse(typeof(OlItemType), XType.Value) : OlItemType.olMailItem);
            Mapifold.MParent = Parent;
            XAttribute XDefault = XFolder.Attribute("DefaultFolder");
            if (XDefault != null && Parent != null)
                Mapifold.MDefaultFolder = (OlDefaultFolders)Enum.Parse(typeof(OlDefaultFolders), XDefault.Value);
            foreach (XElement XItem in XFolder.Elements("Item"))
            {
                OutlookItem Item = (OutlookItem)Activator.CreateInstance(
                    Type.GetType(typeof(OutlookItem).Namespace + "." + (string)XItem.Attribute("Class"), true));
                Item.Subject = (string)XItem.Attribute("Subject");
                Item.UnRead = (bool?)XItem.Attribute("UnRead") ?? false;
                Mapifold.Items.Attach(Item);
            }
            foreach (XElement XSub in XFolder.Elements("Folder"))
                Mapifold.Folders.MList.Add(FromXml(Ns, StoreT, Mapifold, XSub));
            return Mapifold;
        }
    }

    /// <summary>
    /// The subfolders of one folder, or the stores' root folders. Raises FolderAdd, FolderChange
    /// and FolderRemove when its own folder's subfolders change.
    /// </summary>
    public class Folders : IEnumerable
    {
        private readonly MAPIFolder MOwner;
        internal readonly List<MAPIFolder> MList = new List<MAPIFolder>();

        public event FoldersEvents_FolderAddEventHandler FolderAdd;
        public event FoldersEvents_FolderChangeEventHandler FolderChange;
        public event FoldersEvents_FolderRemoveEventHandler FolderRemove;

        internal Folders(MAPIFolder Owner)
        {
            MOwner = Owner;
        }

        public int Count { get { return MList.Count; } }

        public IEnumerator GetEnumerator() { return MList.ToList().GetEnumerator(); }

        public MAPIFolder Add(string Name, object Type)
        {
            if (Named(Name) != null) throw new COMException("A folder named " + Name + " already exists.");
            OlItemType Itemtype = MOwner.DefaultItemType;
            if (Type is OlDefaultFolders)
            {
                switch ((OlDefaultFolders)Type)
                {
                    case OlDefaultFolders.olFolderCalendar: Itemtype = OlItemType.olAppointmentItem; break;
                    case OlDefaultFolders.olFolderContacts: Itemtype = OlItemType.olContactItem; break;
                    case OlDefaultFolders.olFolderJournal: Itemtype = OlItemType.olJournalItem; break;
                    case OlDefaultFolders.olFolderNotes: Itemtype = OlItemType.olNoteItem; break;
                    case OlDefaultFolders.olFolderTasks: Itemtype = OlItemType.olTaskItem; break;
                    default: Itemtype = OlItemType.olMailItem; break;
                }
            }
            MAPIFolder Mapifold = new MAPIFolder(MOwner.MNs, MOwner.MStore, Name, Itemtype);
            Attach(Mapifold);
            return Mapifold;
        }

        internal MAPIFolder Named(string Name)
        {
            return MList.FirstOrDefault(F => F.Name == Name);
        }

        /// <summary>The name itself when it is free, else the name with the lowest free number from 2.</summary>
        internal string FreeName(string Name)
        {
            string StrName = Name;
            for (int N = 2; Named(StrName) != null; N++) StrName = Name + N;
            return StrName;
        }

        internal void Attach(MAPIFolder Mapifold)
        {
            Mapifold.MParent = MOwner;
            MList.Add(Mapifold);
            AddInEvents.Raise(FolderAdd, Mapifold);
        }

        internal void Detach(MAPIFolder Mapifold)
        {
            MList.Remove(Mapifold);
            AddInEvents.Raise(FolderRemove);
        }

        internal void OnChange(MAPIFolder Mapifold)
        {
            AddInEvents.Raise(FolderChange, Mapifold);
        }
    }

    /// <summary>The items of one folder, numbered from 1.</summary>
    public class Items
    {
        private readonly MAPIFolder MOwner;
        internal readonly List<OutlookItem> MList = new List<OutlookItem>();

        internal Items(MAPIFolder Owner)
        {
            MOwner = Owner;
        }

        public int Count { get { return MList.Count; } }

        /// <summary>
        /// Only a number is taken here, and a string that isn't a number throws, whereas Outlook
        /// also finds an item by the value of its default property.
        /// </summary>
        public object this[object Index] { get { return MList[Convert.ToInt32(Index) - 1]; } }

        internal void Attach(OutlookItem Item)
        {
            Item.MFolder = MOwner;
            MList.Add(Item);
        }
    }

    /// <summary>What every item class has: ids, subject, read state, copy, move and delete.</summary>
    public abstract class OutlookItem
    {
        internal MAPIFolder MFolder;

        public string EntryID { get; private set; } = Store.NewId();
        public string Subject { get; set; }
        public bool UnRead { get; set; }
        public object Parent { get { return MFolder; } }

        /// <summary>A copy with a new id in the same folder.</summary>
        public object Copy()
        {
            OutlookItem ItemCopy = (OutlookItem)MemberwiseClone();
            ItemCopy.EntryID = Store.NewId();
            MFolder.Items.Attach(ItemCopy);
            return ItemCopy;
        }

        /// <summary>Keeps the id inside one store; gets a new one in another store.</summary>
        public object Move(MAPIFolder DestFldr)
        {
            if (DestFldr.MStore != MFolder.MStore) EntryID = Store.NewId();
            MFolder.Items.MList.Remove(this);
            DestFldr.Items.Attach(this);
            return this;
        }

        /// <summary>Moves the item into Deleted Items, or removes it for good from there.</summary>
        public void Delete()
        {
            MAPIFolder MapifoldDI = MFolder.MStore.DeletedItems();
            if (MapifoldDI == null || MFolder.IsIn(MapifoldDI)) MFolder.Items.MList.Remove(this);
            else Move(MapifoldDI);
        }
    }

    public class MailItem : OutlookItem { }
    public class AppointmentItem : OutlookItem { }
    public class ContactItem : OutlookItem { }
    public class DistListItem : OutlookItem { }
    public class JournalItem : OutlookItem { }
    public class MeetingItem : OutlookItem { }
    public class NoteItem : OutlookItem { }
    public class PostItem : OutlookItem { }
    public class RemoteItem : OutlookItem { }
    public class ReportItem : OutlookItem { }
    public class TaskItem : OutlookItem { }
    public class TaskRequestAcceptItem : OutlookItem { }
    public class TaskRequestDeclineItem : OutlookItem { }
    public class TaskRequestItem : OutlookItem { }
    public class TaskRequestUpdateItem : OutlookItem { }
}
