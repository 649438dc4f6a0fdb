/*
 * Packs a score record into a single uint and unpacks it again: the star count takes the upper 16
 * bits, the mode takes bits 14 and 15, and the level takes the low 14 bits.
 */
using System;

namespace fbm
{
	public class ScoreData
	{
		public uint _LastMode;
		public uint _LastLevel;
		public uint _Star;
		
		public ScoreData ()
		{
		}
		
		public static ScoreData FromUInt(uint value)
		{
			return UncompressData(value);
		}
		
		public uint GetInt()
		{
			return CompressData(this);
		}

		public String ToString()
		{
			return string.Format("LastMode: {0}, LastLevel: {1}, Star:{2}", _LastMode, _LastLevel, _Star);
		}
		
		public static uint CompressData(ScoreData data)
		{
			uint retval = 0;
			// Higher bits are dropped. Example: Star 3, Mode 1, Level 5 gives 0x00034005.
			retval |= (data._Star << 16) & 0xFFFF0000;
			retval |= (data._LastMode << 14) & 0x0000C000;
			retval |= data._LastLevel & 0x00003FFF;
			return retval;
		}

		/// <summary>
		/// Reverses CompressData using the same masks. For example, 0x0002C00A gives Star 2, mode 3
		/// and level 10.
		/// </summary>
		public static ScoreData UncompressData(uint value)
		{
			ScoreData data = new ScoreData();
			data._Star = (value & 0xFFFF0000) >> 16;
			data._LastMode = (value & 0x0000C000) >> 14;
			data._LastLevel = value & 0x00003FFF;
			return data;
		}
	}
}
