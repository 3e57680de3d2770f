/*
 * Connects native notifications to managed event handlers. Each Event allocates a 20-byte
 * unmanaged block and initializes a Notification in it with the address of GlobalCallback. It then
 * records an EventMapEntry that ties that notification to the owner's managed callback and to the
 * owner object. All entries live in one static list, kept sorted by the notifier's dwUnused1 value
 * so BinarySearch can find them, and changed only under a lock on that list. A static instance
 * counter decides when the list is created, and subscribers receive a NotificationEventArgs
 * carrying the kind and a data object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Belrilor.BrickInterop.CanOpen
{
	/// <summary>
	/// Managed form of a native notification call: the sending object as a raw IUnknown pointer,
	/// the native notification kind and a tagVARIANT parameter.
	/// </summary>
	internal unsafe delegate void NotificationEventHandler(IUnknown* pSender, tagNotificationKind eNotificationKind, tagVARIANT vParam);

	/// <summary>
	/// NotificationEventArgs for the EventMap.
	/// </summary>
	internal class NotificationEventArgs : EventArgs
	{
		#region Accessors and Mutators

		/// <summary>
		/// Payload of the notification; the progress handlers in the wrappers expect a boxed UInt32
		/// here.
		/// </summary>
		public Object Data
		{
			get
			{
				return mData;
			}
		}

		public NotificationKind Kind
		{
			get
			{
				return mNotificationKind;
			}
		}

		#endregion

		/// <summary>
		/// Neither value is checked, so Data may be null; both are fixed once constructed because
		/// the class has no setters.
		/// </summary>
		public NotificationEventArgs(NotificationKind notificationKind, Object data)
		{
			mData = data;
			mNotificationKind = notificationKind;
		}
    
		private Object mData;
		private NotificationKind mNotificationKind;
	}

	/// <summary>
	/// Native notification block that the toolkit reports through: the key the event map sorts by
	/// and the callback that Notify calls.
	/// </summary>
	internal unsafe struct Notification
	{
		/// <summary>
		/// Fills the block at p in place with aCallback and a key that no other Notification has.
		/// </summary>
		public static Notification* Create(Notification* p, delegate*<Notification*, IUnknown*, tagNotificationKind, tagVARIANT, void> aCallback)
		{
			p->dwUnused1 = Interlocked.Increment(ref mLastKey);
			p->mCallback = aCallback;
			return p;
		}

		/// <summary>
		/// Called by the toolkit to report a notification; calls the callback with this block's
		/// own address.
		/// </summary>
		public void Notify(IUnknown* pSender, tagNotificationKind eNotificationKind, tagVARIANT vParam)
		{
			fixed(Notification* self = &this)
			{
				mCallback(self, pSender, eNotificationKind, vParam);
			}
		}

		/// <summary>
		/// Key of the notification in the event map.
		/// </summary>
		public UInt32 dwUnused1;
		private delegate*<Notification*, IUnknown*, tagNotificationKind, tagVARIANT, void> mCallback;
		private static UInt32 mLastKey = 0;
	}

	/// <summary>
	/// Class used for maps of events.
	/// </summary>
	internal class EventMapEntry : IComparable
	{
		#region IComparable Members

		/// <see cref="IComparable.CompareTo(Object)">IComparable.CompareTo</see>
		/// <exception cref="ArgumentException">
		/// If <paramref name="obj">obj</paramref> is not of type <see cref="EventMapEntry">EventMapEntry</see>.
		/// </exception>
		public virtual unsafe Int32 CompareTo(Object obj)
		{
			// The as cast yields null both for another type and for a null argument, so
			// CompareTo(null) also throws ArgumentException.
			EventMapEntry cEventMapEntry = obj as EventMapEntry;
			if(cEventMapEntry == null)
			{
				throw new ArgumentException("obj must be of type EventMapEntry");
			}

			// Order depends only on the dwUnused1 field of the two notifiers, so entries with
			// equal dwUnused1 compare as equal; BindDelegate relies on this to find and replace an
			// existing entry.
			return (Int32)(this.Notifier->dwUnused1 - cEventMapEntry.Notifier->dwUnused1);
		}
		#endregion
	
		/// <summary>
		/// Constructor used for initialisation of <see cref="EventMapEntry">EventMapEntry</see>
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// If <paramref name="notifier">notifier</paramref> is null.
		/// </exception>
		public unsafe EventMapEntry(Notification* notifier)
		{
			// This overload leaves ManagedCallback null and Parent unset; because CompareTo reads
			// only Notifier, such an entry still sorts and searches like a full one.
			if(notifier == null)
			{
				throw new ArgumentNullException("notification", "notification must not be null.");
			}

			this.Notifier = notifier;
			this.ManagedCallback = null;
		}

		/// <summary>
		/// Constructor used for initialisation of <see cref="EventMapEntry">EventMapEntry</see>
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// If <paramref name="notifier">notifier</paramref> or <paramref name="callback">callback</paramref> are null.
		/// </exception>
		public unsafe EventMapEntry(Notification* notifier, EventHandler<NotificationEventArgs> callback, Object parent)
		{
			// All three values are required here, so every entry stored by BindDelegate has a
			// callback and an owner.
			if(notifier == null)
			{
				throw new ArgumentNullException("notification", "notification must not be null.");
			}

			if(callback == null)
			{
				throw new ArgumentNullException("callback", "callback must not be null.");
			}

			if(parent == null)
			{
				throw new ArgumentNullException("parent", "parent must not be null.");
			}

			this.Notifier = notifier;
			this.ManagedCallback = callback;
			this.Parent = parent;
		}

		/// <summary>
		/// The entry does not own this pointer: the block is allocated by the Event constructor and
		/// nothing in this class frees it.
		/// </summary>
		public unsafe Notification* Notifier;
		public EventHandler<NotificationEventArgs> ManagedCallback;
		public Object Parent;
	}

	/// <summary>
	/// Class used for simplefied event handling.
	/// </summary>
	internal partial class Event : IDisposable
	{
		#region static members
    
		/// <summary>
		/// Binds a callback to a notification in the event map.
		/// </summary>
		unsafe private static void BindDelegate(EventHandler<NotificationEventArgs> eventHandler, Notification* redirector, Object parent)
		{
			// The map is static and shared by every Event, so the search and the change below
			// happen under a lock on the list itself; finally releases the lock even if
			// BinarySearch or Sort throws.
			try
			{
				Monitor.Enter(mMap);

				EventMapEntry toFind = new EventMapEntry(redirector, eventHandler, parent);
				// BinarySearch is correct only on a list sorted by CompareTo, which the Sort after
				// each Add keeps true; a negative result means no entry has the same dwUnused1.
				Int32 index = mMap.BinarySearch(toFind);

				if(index >= 0)
				{
					// An existing entry with the same key is overwritten, so at most one callback
					// is kept per key and the latest binding wins.
					mMap[index] = toFind;
				}
				else
				{
					// Appending and then sorting keeps the order for the next search. Example:
					// with keys 3 and 7 stored, a new key 5 is not found, the list becomes 3, 7,
					// 5, and Sort turns it into 3, 5, 7.
					mMap.Add(toFind);
					mMap.Sort();
				}
			}
			finally
			{
				Monitor.Exit(mMap);
			}
		}

		/// <summary>
		/// Callback of every Notification block: hands the notification to the managed callback
		/// of the Event that owns the block; a notifier that is not in the map is ignored.
		/// </summary>
		unsafe private static void GlobalCallback(Notification* pNotifier, IUnknown* pSender, tagNotificationKind eNotificationKind, tagVARIANT vParam)
		{
			EventMapEntry entry = null;
			try
			{
				Monitor.Enter(mMap);

				Int32 index = mMap.BinarySearch(new EventMapEntry(pNotifier));
				if(index >= 0)
				{
					entry = mMap[index];
				}
			}
			finally
			{
				Monitor.Exit(mMap);
			}

			if(entry != null)
			{
				// The toolkit sends the progress in percent as VT_UI4.
				Object data = (vParam.vt == (UInt16)VarEnum.VT_UI4) ? vParam.ulVal : null;
				entry.ManagedCallback(entry.Parent, new NotificationEventArgs((NotificationKind)eNotificationKind, data));
			}
		}

		#endregion
    
		/// <summary>
		/// Creates new Instance of <see cref="Event">Event</see>
		/// </summary>
		public unsafe Event(EventHandler<NotificationEventArgs> callback, Object parent)
		{
			if(callback == null)
			{
				throw new ArgumentNullException("callback", "callback must not be null.");
			}

			if(parent == null)
			{
				throw new ArgumentNullException("parent", "parent must not be null.");
			}
		
			// The first instance, or any instance made while the counter is zero, creates a new
			// empty map and drops whatever list mMap held before.
			if(mInstanceCounter <= 0)
			{
				mMap = new List<EventMapEntry>();
				mInstanceCounter = 1;
			}
			else
			{
				++mInstanceCounter;
			}

			mManagedCallback = callback;

			// Fixed 20-byte block that Notification.Create initializes in place, passed together
			// with the address of GlobalCallback.
			Notification* p = (Notification*)Marshal.AllocHGlobal(20);
			Notification* notification = null;
			try
			{
				if(p != null)
				{
					notification = Notification.Create(p, &GlobalCallback);
				}
				else
				{
					notification = null;
				}

			}
			finally
			{
				// If no notification was produced, whether because Create returned null or threw,
				// the block is freed here; on success it stays allocated and is kept in
				// mNotification.
				if(notification == null)
				{
					Marshal.FreeHGlobal((IntPtr)p);
				}
			}

			mNotification = notification;
			// If the notification is null here, the EventMapEntry built inside BindDelegate throws
			// ArgumentNullException and the constructor fails.
			BindDelegate(mManagedCallback, notification, parent);
		}

		public unsafe Notification* GetNotification()
		{
			// Once mDisposed is true, the raw pointer is no longer handed out.
			if(mDisposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}

			return mNotification;
		}

		~Event()
		{
			InternalFinalize();
		}

		private void InternalFinalize()
		{
			Cleanup(); 
		}

		/// <summary>
		/// Runs once: removes this Event's entry from the map and frees its notification block, so
		/// the owner gets no more notifications.
		/// </summary>
		unsafe private void Cleanup()
		{
			if(mDisposed || mNotification == null)
			{
				return;
			}

			try
			{
				Monitor.Enter(mMap);

				Int32 index = mMap.BinarySearch(new EventMapEntry(mNotification));
				if(index >= 0)
				{
					mMap.RemoveAt(index);
				}
				--mInstanceCounter;
			}
			finally
			{
				Monitor.Exit(mMap);
			}

			Marshal.FreeHGlobal((IntPtr)mNotification);
			mDisposed = true;
		}
    
    
		unsafe private Notification* mNotification;

		private Boolean mDisposed;
		private EventHandler<NotificationEventArgs> mManagedCallback;
		private static UInt32 mInstanceCounter = 0;
		private static List<EventMapEntry> mMap;


		#region IDisposable implementation

		/// <summary>
		/// Both branches call Cleanup, so explicit disposal and finalization run the same cleanup.
		/// </summary>
		protected virtual void Dispose(Boolean disposing)
		{
			if(disposing)
			{
				Cleanup();
			}
			else
			{
				Cleanup();
			}
         
		}
      
		/// <summary>
		/// See <see cref="IDisposable.Dispose()">IDisposable.Dispose()</see>
		/// </summary>
		public void Dispose()
		{
			Dispose(true);

			// This object will be cleaned up by the Dispose method. 
			// Therefore, you should call GC.SupressFinalize to 
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
