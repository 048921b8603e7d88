/*
 * Collects error messages, each built from a stack of name parts pushed while walking nested
 * IValidatable objects and collections, so an error inside a list item carries its path. Non-null
 * items that are not IValidatable are skipped. IsValid stays true until the first error is added.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ALRITRA.Frameworks.Core.Collections;

namespace ALRITRA.Frameworks.Core.Validation {
	public class ValidationResult {

		#region Public Properties

		public Set<string> Hints {
			get {return mHints;}
		}
		public bool IsValid {
			get {return mErrors.Count == 0;}
		}

		#endregion

		#region Public Member Methods

		/// <summary>
		/// Returns false for a null or empty part, so the caller knows not to pop.
		/// </summary>
		private bool TryPushErrorPart(string part) {
			if(string.IsNullOrEmpty(part)) {return false;}
			mErrorParts.Add(part);
			return true;
		}

		private void PopErrorPart(){mErrorParts.RemoveAt(mErrorParts.Count-1);}

		public void AddError(string error) {
			if(string.IsNullOrEmpty(error)) {throw new System.ArgumentNullException("error");}
			mErrorParts.Add(error);
			string msg = StringHelper.Join<string>(cDelimiter, mErrorParts);
			// Removing a space followed by the sentinel joins an index to the name before it: the
			// parts "orders" and "`[2]" with the error "missing id" give "orders[2] missing id".
			msg = msg.Replace(cDelimiter + cStripDelimiterSentinel, string.Empty);
			// Removes a sentinel left at the start, e.g. "`[0] missing" becomes "[0] missing".
			msg = msg.Replace(cStripDelimiterSentinel, string.Empty);
			mErrors.Add(msg);
			mErrorParts.RemoveAt(mErrorParts.Count-1);
		}

		public void AddErrorIf(bool condition, string error) {
			if(string.IsNullOrEmpty(error)) {throw new System.ArgumentNullException("error");}
			if(condition) {AddError(error);}
		}

		public string[] GetErrors() {return mErrors.ToArray();}

		public void Validate(System.Collections.IEnumerable items, string name, bool allowNulls) {
			// A null collection is recorded as a single error, named by name or by "[items]".
			if(items == null) {
				AddError(string.IsNullOrEmpty(name) ? "[items]" : name);
				return;
			}

			bool popIt = TryPushErrorPart(name);
			int itemIndex = 0;
			foreach(object item in items) {
				if(item == null) {
					// itemIndex counts every element, including skipped ones, so the reported
					// indices match the positions in the collection.
					if(!allowNulls) {AddError(cStripDelimiterSentinel + "[" + itemIndex + "]");}
				} else if(item is IValidatable) {
					Validate(item, cStripDelimiterSentinel + "[" + itemIndex + "]");
				}
				++itemIndex;
			}
			if(popIt) {PopErrorPart();}
		}

		public void Validate(IEnumerable items, bool allowNulls) {Validate(items, null, allowNulls);}

		public void Validate(object item, string name) {
			if(item == null) {
				AddError(string.IsNullOrEmpty(name) ? "[item]" : name);
			} else if(item is IValidatable) {
				bool popIt = TryPushErrorPart(name);
				(item as IValidatable).Validate(this);
				if(popIt) {PopErrorPart();}
			}
		}

		public void Validate(object item) {Validate(item, null);}

		#endregion

		#region Private Members

		private const string cDelimiter = " ";
		private const string cStripDelimiterSentinel = "`";
		private Set<string> mHints = new Set<string>();
		private List<string> mErrorParts = new List<string>();
		private List<string> mErrors = new List<string>();

		#endregion

		#region Public Methods

		public override string ToString() {
			return string.Format("[ValidationResult v={0} es=('{1}')]",
				IsValid, StringHelper.Join("', '", mErrors)
			);
		}

		#endregion
	}
}
