/*
 * Keeps the ordered in-memory set of categories and mirrors changes to their database records. The
 * constructor loads every stored category, or creates a single default one when the store has
 * none. It also hooks each category's album changes so they surface as CategoryChanged. Add,
 * Insert and Remove also raise CategoryChanged. A sequence-number change on any category, reported
 * through a static Category event, reorders and renumbers the list and raises CategoryListChanged.
 * Save commits pending edits on every category.
 */
using System;
using System.Collections.Generic;

using MyAlbum.DBAdapter;
using MyAlbum.Controls;



namespace MyAlbum.Document
{
	/// <summary>
	/// Summary description for CategorySet.
	/// </summary>
	public class CategoryList : System.Collections.CollectionBase
	{
        private static string DEFAULT_CATEGORY_NAME = "No topic";

		public delegate void CategoryChangedHandler();
		public delegate void CategoryListChangedHandler();

		// private members

		private CategoryChangedHandler OnCategoryChanged;
        private CategoryListChangedHandler OnCategoryListChanged;

		//---------------------------------------------------------------
		//constructor

		public CategoryList()
		{
			// Empty handlers keep both delegates non-null, so they can be invoked without a null
			// check.
			OnCategoryChanged		+= new CategoryChangedHandler(NullCategoryChangedHandler);
			OnCategoryListChanged	+= new CategoryListChangedHandler(NullCategoryChangedHandler);

			// The event is static, so every CategoryList that is constructed subscribes to
			// sequence changes of all categories.
			Category.CategorySeqNoChanged	+= new Category.CategorySeqNoChangedHandler(OnCategorySeqNoChanged);

			if (BizCategory.GetCategoriesCount() == 0)
			{
				addCategory(DEFAULT_CATEGORY_NAME);
			}
			else
			{
				foreach(BizCategory bizCategory in BizCategory.GetCategories())
				{
					Category category = new Category(bizCategory);
					category.AlbumsChanged += new Category.AlbumsChangedHander(OnAlbumAddedOrDeleted);
					this.Add(category);
				}
			}
		}

		//---------------------------------------------------------------
		// interface

		public virtual bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public virtual object SyncRoot
		{
			get
			{
				return List.SyncRoot;
			}
		}

		public virtual void CopyTo(Category[] array, int index)
		{
			List.CopyTo(array, index);
		}

		// For IList
		public virtual bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public virtual Category this[int index]
		{
			get
			{
				// An empty list yields null for any index; otherwise an out-of-range index throws
				// from List.
				if (List.Count > 0)
					return (Category)List[index];
				return null;
			}
			set
			{
				List[index] = value;
			}
		}

		public virtual int Add(Category category)
		{
			int retVal = List.Add(category);
			OnCategoryChanged();
			return retVal;
		}

		public virtual bool Contains(Category category)
		{
			return List.Contains(category);
		}

		public virtual int IndexOf(Category category)
		{
			return List.IndexOf(category);
		}

		public virtual void Insert(int index, Category category)
		{
			List.Insert(index, category);
			OnCategoryChanged();
		}

		public virtual void Remove(Category category)
		{
			// The category's own Delete runs before it is taken out of the list.
			category.Delete();
			List.Remove(category);
			OnCategoryChanged();
		}

		public event CategoryChangedHandler CategoryChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add    { OnCategoryChanged += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { OnCategoryChanged -= value; }
		}

		public event CategoryListChangedHandler CategoryListChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add    { OnCategoryListChanged += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { OnCategoryListChanged -= value; }
		}

		//---------------------------------------------------------------
		//
		//		Private & Protected functions
		//
		private void NullCategoryChangedHandler()
		{
		}

		private void OnAlbumAddedOrDeleted()
		{
			OnCategoryChanged();
		}

		private void OnCategorySeqNoChanged(Category seqNoChangedCategory)
		{
			// Finds the 1-based position the category holds in the list, which is its number
			// before the change.
			int selectedSeqNo = 1;
			foreach(Category category in this)
			{
				if (category == seqNoChangedCategory)
					break;
				selectedSeqNo++;
			}

			if (selectedSeqNo == seqNoChangedCategory.SeqNo)
				return;

			// Forward example: with A1 B2 C3 D4 and A set to 3, selectedSeqNo is 1, so B and C
			// drop to 1 and 2 and D rises to 5. Backward example: with D set to 2, every other
			// number from 2 up rises by one, giving B3 and C4.
			bool bForward = (seqNoChangedCategory.SeqNo > selectedSeqNo);

			// Aline all Album's SeqNo
			foreach(Category category in this)
			{
				if (category != seqNoChangedCategory)
				{
					if (bForward)
					{
						if (category.SeqNo > selectedSeqNo && 
							category.SeqNo <= seqNoChangedCategory.SeqNo)
						{
							category.SeqNo--;
						}
						else if (category.SeqNo > seqNoChangedCategory.SeqNo)
						{
							category.SeqNo++;
						}
					}
					else
					{
						if (category.SeqNo >= seqNoChangedCategory.SeqNo)
						{
							category.SeqNo++;
						}
					}
				}
			}

			// SortedList rejects duplicate keys, so the shift above must leave all numbers
			// distinct; sorting then orders by number, for example B1 C2 A3 D5.
			SortedList<int, Category> sortedCategories = new SortedList<int, Category>();
			foreach(Category category in this) 
			{
				sortedCategories.Add(category.SeqNo, category);
			}

			List.Clear();
			// Renumbering from 1 closes any gaps, so D5 becomes D4 and the numbers stay
			// contiguous.
			int index = 1;
			foreach (Category sortedCategory in sortedCategories.Values)
			{
				if (sortedCategory.SeqNo != index)
					sortedCategory.SeqNo = index;

				List.Add(sortedCategory);
				index++;
			}

			OnCategoryListChanged();
		}

		//---------------------------------------------------------------
		// public functions


		public int addCategory(string topic)
		{
			// A null topic falls back to the default name. The trimmed topic goes into a new
			// record, and Add returns the new index and raises CategoryChanged.
			if (topic == null)
				topic = CategoryList.DEFAULT_CATEGORY_NAME;
			string tempStr = topic.Trim();

			BizCategory bizCategory = new BizCategory();
			bizCategory.Topic = tempStr;
			Category category = new Category(bizCategory);
			category.AlbumsChanged += new Category.AlbumsChangedHander(this.OnAlbumAddedOrDeleted);

			return Add(category);
		}

		public void Save()
		{
			foreach(Category category in this.List)
			{
				category.EndEdit();
			}
		}

	}
}
