/*
 * Declares a visibility attribute with shared Visible, LayoutVisible and Hidden instances, and a
 * LayoutSerializer that saves objects to streams and restores them through ObjectSerializer with a
 * SkinWriter or SkinReader. Save keeps its serializer and writer in fields: a call with a stream
 * opens a new writer, and a later call without one writes through that same writer. Restore and
 * RestoreProperty build a fresh serializer and reader on each call and pass IsNeedRestoreDefault
 * along.
 */
using System;
using System.Collections;
using System.Reflection;

namespace System.ComponentModel {
	public class ASPxSerializationVisiblityAttribute : Attribute {
		private ASPxSerializationVisiblity visibility;
		public ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity visibility) {
			this.visibility = visibility;
		}
		static ASPxSerializationVisiblityAttribute() {
			Visible = new ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Visible);
			LayoutVisible = new ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible);
			Hidden = new ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Hidden);
			// Default is the same object as Visible, so IsDefaultAttribute is true for any
			// instance whose visibility is Visible.
			Default = Visible;
		}

		public ASPxSerializationVisiblity Visibility { get { return visibility; } }
		public static readonly ASPxSerializationVisiblityAttribute Default;
		public static readonly ASPxSerializationVisiblityAttribute Visible;
		public static readonly ASPxSerializationVisiblityAttribute LayoutVisible;
		public static readonly ASPxSerializationVisiblityAttribute Hidden;
		public override bool Equals(object obj) {
			if (obj == this) {
				return true;
			}
			ASPxSerializationVisiblityAttribute attr = obj as ASPxSerializationVisiblityAttribute;
			return ((attr != null) && (attr.Visibility == Visibility));
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool IsDefaultAttribute() {
			return Equals(Default);
		}
	}
}
namespace DevExpress.Web.ASPxDataControls.Internal {
	using DevExpress.Web.ASPxDataControls.Internal.Serializer;

	public class LayoutSerializer {
		SerializerType serializerType;
		/// <summary>
		/// Without an argument, the serializer type is Layouts.
		/// </summary>
		public LayoutSerializer() : this(SerializerType.Layouts) { }		
		ObjectSerializer serializer;
		SkinWriter writer;
		SkinReader reader;
		/// <summary>
		/// True unless changed; it is copied into each ObjectSerializer that Restore or
		/// RestoreProperty creates.
		/// </summary>
		bool isNeedRestoreDefault = true;
		public LayoutSerializer(SerializerType serializerType) {
			this.serializerType = serializerType;
		}
		public bool IsNeedRestoreDefault { get { return isNeedRestoreDefault; } set { isNeedRestoreDefault = value; } }
		public void Save(object obj, System.IO.Stream stream, string id) {
			if (obj == null)
				return;
			// With no stream, the writer from an earlier call is reused, so a stream-less Save
			// must follow one that passed a stream, or writer is still null.
			if (stream != null) {
				serializer = CreateObjectSerializer(obj);
				writer = new SkinWriter(stream);
			}
			serializer.SerializerType = serializerType;
			serializer.Save(writer, id);
		}
		private ObjectSerializer CreateObjectSerializer(object obj) {
			return new ObjectSerializer(obj);
		}
		public void Save(object obj, System.IO.Stream stream) {
			Save(obj, stream, "");
		}
		public void Save(object obj) {
			Save(obj, "");
		}
		public void Save(object obj, string id) {
			serializer = CreateObjectSerializer(obj);
			Save(obj, null, id);
		}
		public void SaveObjects(Hashtable objects, System.IO.Stream stream) {
			bool first = true;
			// Only the first entry opens a writer on the stream, and later entries append through
			// it. Hashtable enumeration order is not insertion order, so which object is written
			// first is not fixed.
			foreach (DictionaryEntry entry in objects) {
				if (first) {
					Save(entry.Key, stream, entry.Value as string);
					first = false;
				} else {
					Save(entry.Key, entry.Value as string);
				}
			}
		}
		public void SaveObjects(System.IO.Stream stream, params object[] objects) {
			Hashtable ht = new Hashtable();
			for (int i = 0; i < objects.Length; i++) {
				// Every id is empty, and a duplicate object makes Hashtable.Add throw before
				// anything is written.
				ht.Add(objects[i], "");
			}
			SaveObjects(ht, stream);
		}
		public void Restore(object obj, System.IO.Stream stream, string id) {
			if (obj == null)
				return;
			ObjectSerializer newSerializer = CreateObjectSerializer(obj);
			reader = new SkinReader(stream);
			newSerializer.SerializerType = serializerType;
			newSerializer.IsNeedRestoreDefaultValue = IsNeedRestoreDefault;
			newSerializer.Restore(reader, id);
		}
		public void Restore(object obj, System.IO.Stream stream) {
			Restore(obj, stream, "");
		}
		/// <summary>
		/// Restores one named property through a fresh serializer and reader, with the same
		/// serializer type and default-restore setting as Restore.
		/// </summary>
		public void RestoreProperty(object obj, string propertyName, System.IO.Stream stream) {
			if (obj == null)
				return;
			ObjectSerializer newSerializer = CreateObjectSerializer(obj);
			newSerializer.IsNeedRestoreDefaultValue = IsNeedRestoreDefault;
			reader = new SkinReader(stream);
			newSerializer.SerializerType = serializerType;
			newSerializer.RestoreProperty(reader, propertyName);
		}
		private bool IsLayoutProperty(PropertyInfo propertyInfo) {
			return true;
		}
		private bool IsThemesProperty(PropertyInfo propertyInfo) {
			return true;
		}
	}
}
