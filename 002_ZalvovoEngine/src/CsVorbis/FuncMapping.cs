/*
 * Declares the abstract operations of a mapping (pack, unpack, look, free, inverse), a static
 * table of implementations, and a plain holder of integer arrays and counts.
 */
namespace Zalvovo.Engine.CsVorbis
{
	internal abstract class FuncMapping
	{
		/// <summary>
		/// Has exactly one entry, a Mapping0, at index 0; any other index throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static FuncMapping[] mapping_P = new FuncMapping[1] {new Mapping0()};

		public abstract void pack(Info info, object imap, csBuffer buffer);
		public abstract object unpack(Info info, csBuffer buffer);
		public abstract object look(DspState vd, InfoMode vm, object m);

		public abstract void free_info(object imap);
		public abstract void free_look(object imap);
		public abstract int inverse(Block vd, object lm);
	}

	internal class EncodeAuxNearestMatch
	{
		internal int[] ptr0;
		internal int[] ptr1;
		internal int[] p;
		internal int[] q;
		internal int aux;
		internal int alloc;
	}
}
