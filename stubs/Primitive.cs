// Part of stubs/: a replacement of Microsoft Small Basic's library, written on Windows Forms from the
// calls of the two programs of this project.
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
	/// <summary>
	/// A Small Basic value: a text, which counts as a number when it reads as one, or an array of
	/// values by index. An unset field is empty text and an empty array.
	/// </summary>
	public struct Primitive
	{
		private readonly string text;
		
		private readonly Dictionary<string, Primitive> array;
		
		private Primitive(string text, Dictionary<string, Primitive> array)
		{
			this.text = text;
			this.array = array;
		}
		
		public static implicit operator Primitive(string value)
		{
			return new Primitive(value, null);
		}
		
		public static implicit operator Primitive(int value)
		{
			return FromNumber(value);
		}
		
		/// <summary>The number this value reads as; a text that is not a number counts as 0.</summary>
		internal decimal Number
		{
			get {
				decimal number;
				return IsNumber(out number) ? number : 0;
			}
		}
		
		public override string ToString()
		{
			return text ?? "";
		}
		
		/// <summary>Adds when both sides are numbers, else joins the two texts.</summary>
		public static Primitive operator +(Primitive left, Primitive right)
		{
			decimal a, b;
			if (left.IsNumber(out a) && right.IsNumber(out b)) {
				return FromNumber(a + b);
			}
			return left.ToString() + right.ToString();
		}
		
		public static Primitive operator -(Primitive left, Primitive right)
		{
			return FromNumber(left.Number - right.Number);
		}
		
		public static Primitive operator ==(Primitive left, Primitive right)
		{
			return FromBoolean(Compare(left, right) == 0);
		}
		
		public static Primitive operator !=(Primitive left, Primitive right)
		{
			return FromBoolean(Compare(left, right) != 0);
		}
		
		public static Primitive operator <(Primitive left, Primitive right)
		{
			return FromBoolean(Compare(left, right) < 0);
		}
		
		public static Primitive operator >(Primitive left, Primitive right)
		{
			return FromBoolean(Compare(left, right) > 0);
		}
		
		public static Primitive operator <=(Primitive left, Primitive right)
		{
			return FromBoolean(Compare(left, right) <= 0);
		}
		
		public static Primitive operator >=(Primitive left, Primitive right)
		{
			return FromBoolean(Compare(left, right) >= 0);
		}
		
		public static bool ConvertToBoolean(Primitive value)
		{
			return value.ToString() == "True";
		}
		
		/// <summary>Returns a copy of the array with the value set at the index.</summary>
		public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
		{
			Dictionary<string, Primitive> values = array.array == null ? new Dictionary<string, Primitive>() : new Dictionary<string, Primitive>(array.array);
			values[index.ToString()] = value;
			return new Primitive(null, values);
		}
		
		/// <summary>Returns the value at the index, or empty text when it is unset.</summary>
		public static Primitive GetArrayValue(Primitive array, Primitive index)
		{
			Primitive value;
			return array.array != null && array.array.TryGetValue(index.ToString(), out value) ? value : "";
		}
		
		private bool IsNumber(out decimal number)
		{
			return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		}
		
		/// <summary>Numbers compare as numbers, any other values as texts.</summary>
		private static int Compare(Primitive left, Primitive right)
		{
			decimal a, b;
			if (left.IsNumber(out a) && right.IsNumber(out b)) {
				return a.CompareTo(b);
			}
			return string.CompareOrdinal(left.ToString(), right.ToString());
		}
		
		private static Primitive FromNumber(decimal number)
		{
			return number.ToString("0.############################", CultureInfo.InvariantCulture);
		}
		
		private static Primitive FromBoolean(bool value)
		{
			return value ? "True" : "False";
		}
	}
}
