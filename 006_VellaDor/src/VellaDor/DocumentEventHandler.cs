using System;
using System.Collections;

namespace VellaDor
{
	/// <summary>
	/// Base for per-document event handling; it tracks one DocView per open model view, keyed by
	/// the view object.
	/// </summary>
	public class DocumentEventHandler
	{
		protected SldWorks.ISldWorks iSwApp;
		protected SldWorks.ModelDoc2 document;
		protected SwAddin userAddin;	
		protected Hashtable openModelViews;

        public DocumentEventHandler(SldWorks.ModelDoc2 modDoc, SwAddin addin)
		{
			document = modDoc;
			userAddin = addin;
			iSwApp =  userAddin.SwApp;
			openModelViews = new Hashtable();
		}

		public virtual bool AttachEventHandlers()
		{
			return true;
		}

        public virtual bool DetachEventHandlers()
		{
			return true;
		}

		public bool ConnectModelViews()
		{
			// Add model view event handler to list of open model views
			SldWorks.ModelView mView = (SldWorks.ModelView)document.GetFirstModelView();
			while (mView != null)
			{
                // Views already tracked are skipped, so calling this again only attaches handlers
                // for newly opened views.
                if (!openModelViews.Contains(mView))
				{
					// Connect new detected model view
                    var mod_doc = new DocView(userAddin, mView, this);
                    mod_doc.AttachEventHandlers();
					openModelViews.Add(mView, mod_doc);
				}
				
				mView = (SldWorks.ModelView)mView.GetNext();
			}


			return true;
		}

		public bool DisconnectModelViews()
		{
			int len = openModelViews.Count;

            // Keys are copied first because the table is modified inside the loop.
            var keys = new object[len];
			openModelViews.Keys.CopyTo(keys, 0);

			foreach (SldWorks.ModelView  mView in keys)
			{
				// Remove all open model views from event list
				DocView	mod_doc1 = (DocView)openModelViews[mView];
				mod_doc1.DetachEventHandlers();
				openModelViews.Remove(mView);
                mod_doc1 = null;
			}
			
			return true;
		}

		/// <summary>
		/// Drops the view from tracking without detaching its DocView handlers; returns true even
		/// if the view was not tracked.
		/// </summary>
		public bool DetachModelViewEventHandler(SldWorks.ModelView mView)
		{
			// Called when model view is closed
			// Remove the model view from event list
			if (openModelViews.Contains(mView))
			{
				// Remove the model view and hook event		
				DocView view = (DocView)openModelViews[mView];
				openModelViews.Remove(mView);
				mView = null;
			}

			return true;
		}
	}
}
