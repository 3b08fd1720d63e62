namespace Item
{
	/// <summary>
	/// An item in the player's inventory: the description it was made from and how many of it the
	/// player holds. Subclasses keep their own state and save it through WriteSaveDataImpl and
	/// ReadSaveDataImpl.
	/// </summary>
	public class BaseItem
	{
		public ItemDescription description;

		/// <summary>
		/// A new item is a stack of one.
		/// </summary>
		public Stackable stackable = new Stackable(1);

		public BaseItem(ItemDescription description)
		{
			this.description = description;
		}

		public int GetItemCount()
		{
			return stackable.count;
		}

		/// <summary>
		/// The layout is header, count, then the subclass's own data. The description id is not
		/// written here: BinarySaveUtils.WriteItem writes it first, so the reader knows which item
		/// to create.
		/// </summary>
		public void WriteSaveData(UtilBinaryWriter writer)
		{
			SerializerUtils.WriteDummySerializerHeader(writer);
			writer.Write(stackable.count);
			WriteSaveDataImpl(writer);
		}

		public void ReadSaveData(UtilBinaryReader reader)
		{
			SerializerUtils.ReadDummySerializerHeader(reader);
			stackable.count = reader.ReadInt32();
			ReadSaveDataImpl(reader);
		}

		/// <summary>
		/// Items with no state of their own write nothing more.
		/// </summary>
		protected virtual void WriteSaveDataImpl(UtilBinaryWriter writer)
		{
		}

		protected virtual void ReadSaveDataImpl(UtilBinaryReader reader)
		{
		}
	}
}
