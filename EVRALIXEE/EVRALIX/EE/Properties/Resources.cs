/*
 * Serves a fixed set of Bitmap images from the assembly's resources through read-only static
 * properties. Each getter builds an int from a constant expression and passes it to
 * StringProtection.StringDecoder.Decode, whose result is used as the resource name. The getter
 * then asks the shared ResourceManager for that name under the shared Culture and casts the object
 * it gets back to Bitmap. The manager is created on the first read and reused by every later
 * getter, and a value stored through Culture applies to every lookup made after it is set.
 */
using RuntimeSupport;
namespace EVRALIX.EE.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal partial class Resources
	{
		/// <summary>
		/// Null until ResourceManager is first read; from then on it holds the one manager that
		/// every Bitmap getter in this class goes through. Nothing in this class sets it back to
		/// null, so the first instance built is kept for the life of the process.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		/// <summary>
		/// Starts as null and is written only by the Culture setter. Every getter passes it
		/// unchanged as the culture argument of GetObject, so one assignment affects all image
		/// lookups made after it.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		/// <summary>
		/// Every member used for image lookups is static, and nothing in this class creates an
		/// instance, so reading the Bitmap properties never runs this constructor or the
		/// RuntimeInitializer.Initialize call inside it.
		/// </summary>
		internal Resources()
		{
			// Runs before the constructor returns, each time an instance of this class is created.
			RuntimeInitializer.Initialize();
		}
		/// <summary>
		/// EditorBrowsableState.Advanced only hides the member from default code-completion lists;
		/// it has no effect when the program runs.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			// Called at the start of every Bitmap getter, so the first image read in the process
			// is what creates the manager.
			get
			{
				// The null test makes creation happen once: the first read builds the manager, and
				// every later read skips straight to the return.
				if ((resourceMan == null))
				{
					// The base name and typeof(Resources).Assembly tell the manager which embedded
					// resource set to read. BlankResourceManager is stored in a variable of type
					// ResourceManager, so it derives from that class and keeps its
					// GetObject(string, CultureInfo) signature.
					global::System.Resources.ResourceManager temp = new BlankResourceManager("EVRALIX.EE.Properties.Resources", typeof(Resources).Assembly);
					// Storing the fully built local into the field means the field is never seen
					// holding a partly constructed object.
					resourceMan = temp;
				}
				// Returns the cached instance on every call after the first, so all getters share
				// one manager.
				return resourceMan;
			}
		}
		/// <summary>
		/// Same EditorBrowsable setting as ResourceManager: hidden from default listings, still
		/// callable.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				// Returns null until a value has been stored through the setter.
				return resourceCulture;
			}
			set
			{
				// Accepts any CultureInfo, null included, with no check. The new value is only
				// seen by lookups made after this point; Bitmaps already returned are not changed.
				resourceCulture = value;
			}
		}
		/// <summary>
		/// Each property in this class follows the same two steps: look up a resource by a name
		/// produced by Decode, then cast the result to Bitmap. Only the constant expression handed
		/// to Decode differs from one property to the next.
		/// </summary>
		internal static global::System.Drawing.Bitmap _065
		{
			get
			{
				// Both operands are int literals, so the compiler folds the XOR into one constant
				// and no arithmetic happens at run time. Decode receives that int, and its return
				// value is the name passed to GetObject together with resourceCulture.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-324982385 ^ -324464463), resourceCulture);
				// A direct cast: a null object gives a null Bitmap, while an object of any other
				// type throws InvalidCastException here rather than in the caller.
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		/// Reading this property a second time repeats the whole lookup, since this class keeps no
		/// cache of the images themselves.
		/// </summary>
		internal static global::System.Drawing.Bitmap _067
		{
			get
			{
				// XOR is left-associative, so this is (1688014803 ^ 1969550528) ^ 301056603.
				// Because XOR is also associative and commutative, the grouping does not change
				// the value.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1688014803 ^ 1969550528 ^ 301056603), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		/// Like every other getter, this one calls the ResourceManager property first, so it
		/// creates the manager if no image has been read yet.
		/// </summary>
		internal static global::System.Drawing.Bitmap _1
		{
			get
			{
				// 926649025 + -1612466031 is -685817006, which fits in an int. The unchecked
				// wrapper therefore changes nothing for this sum, and -685817006 is then XORed
				// with -685817494.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(926649025 + -1612466031) ^ -685817494), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		/// The shift is applied first and the XOR second, so the int given to Decode is a single
		/// folded constant.
		/// </summary>
		internal static global::System.Drawing.Bitmap _10
		{
			get
			{
				// Shift binds tighter than ^, so this is (785308945 >> 5) ^ 24606250. 785308945 is
				// 32 × 24540904 + 17, so the shift drops the remainder 17 and yields 24540904
				// before the XOR.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(785308945 >> 5 ^ 24606250), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _100
		{
			get
			{
				// Two literals whose high bits largely agree. XOR clears every bit the two share,
				// so the int given to Decode keeps only the bits where they differ.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1424425023 ^ 1424963949), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		/// The cast for this image behaves like the others: if the stored object is not a Bitmap,
		/// reading _101 throws instead of returning null.
		/// </summary>
		internal static global::System.Drawing.Bitmap _101
		{
			get
			{
				// A left shift on int keeps only the low 32 bits. 1984545335 × 16 is 31752725360;
				// removing 7 × 4294967296 leaves 1687954288, which is below 2147483648, so the
				// shifted value stays positive before the XOR.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1984545335 << 4 ^ 1687427628), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _102
		{
			get
			{
				// A right shift of a negative int is arithmetic: it keeps the sign and rounds
				// toward negative infinity. -965466887 / 32 is -30170840.21875, so -965466887 >> 5
				// is -30170841, not -30170840.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-965466887 >> 5 ^ -29648831), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _103
		{
			get
			{
				// unchecked(-(-259312068)) is just 259312068. Negation can only overflow for
				// int.MinValue, and this operand is not that value.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-259312068)) ^ 259846324), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _104
		{
			get
			{
				// Each getter builds its own int, and nothing here keeps the result of Decode
				// between calls, so Decode runs on every property read.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1384072543 ^ 1383562277), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _105
		{
			get
			{
				// For an int, ~x equals -x - 1. ~-1814783058 is therefore 1814783057, which is
				// then XORed with 1814257109.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-1814783058 ^ 1814257109), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _106
		{
			get
			{
				// The culture passed with this name is whatever resourceCulture holds at the
				// moment of the call, not the value it had when the manager was created.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-402020454 ^ -402547180), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _107
		{
			get
			{
				// 1262018005 - 1646246638 is -384228633, which is within the int range. No
				// wraparound happens here; the unchecked context has no effect on the result.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1262018005 - 1646246638) ^ -384754817), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _108
		{
			get
			{
				// A three-literal XOR chain, folded at compile time like the two-literal forms,
				// with all three operands taken as signed ints.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(587445569 ^ -1964034138 ^ -1444627643), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _109
		{
			get
			{
				// Of the first two operands, 91990982 appears again in _113, _145, _181 and _226.
				// Only the second literal makes these resource names different.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(91990982 ^ 91460202), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _11
		{
			get
			{
				// A small difference between two literals is enough to give a different int to
				// Decode, and so a different resource name.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(87534535 ^ 87468683), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _110
		{
			get
			{
				// The first two literals have opposite signs, so the sign bit of the result
				// depends on the third operand as well. XOR sets the sign bit when an odd number
				// of the three operands are negative.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-753834057 ^ 2076477289 ^ -1461855896), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _111
		{
			get
			{
				// Like every property here, this one is read-only: it has a get accessor and no
				// setter, so callers cannot replace the stored image.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1657897911 ^ -1658436215), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _112
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-541746003 ^ -541219481), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _113
		{
			get
			{
				// Shares its first literal with _109. The two getters differ only in the
				// right-hand operand, which is enough to point them at separate entries.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(91990982 ^ 91460114), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _114
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-564937786 ^ -564428264), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _115
		{
			get
			{
				// The same first two literals return in _157 and _65. The chain groups as
				// (-1904949066 ^ 1251708884) ^ last, so only the last literal sets these three
				// apart.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1904949066 ^ 1251708884 ^ -991461750), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _116
		{
			get
			{
				// -(-802676743) is 802676743. The same negation also appears in _126, _32 and
				// math_add, each with a different literal after the XOR.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-802676743)) ^ 803199477), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _117
		{
			get
			{
				// Reuses the shift from _101 (1984545335 << 4 = 1687954288). Only the right-hand
				// literal differs, so the two getters give Decode different ints.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1984545335 << 4 ^ 1687427724), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _118
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1162144935 ^ 1162663585), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _119
		{
			get
			{
				// ~-635665781 is 635665780, using ~x = -x - 1. The same first operand appears in
				// _22 and _220, paired with other literals.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-635665781 ^ 636176228), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _12
		{
			get
			{
				// unchecked(-(-1128854551)) folds to 1128854551 before it is XORed with
				// 1128847477.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-1128854551)) ^ 1128847477), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _120
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-681744763 ^ -682271585), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _121
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-1142169957)) ^ 1142692673), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _122
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1260025738 ^ 1259490724), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _123
		{
			get
			{
				// Negating the positive literal 142190750 gives -142190750. That value is XORed
				// with a negative literal, so the sign bit cancels and the result is non-negative.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(142190750)) ^ -141660838), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _124
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1979914693 ^ -1980441479), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _125
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1285479248 ^ -1040590850 ^ 1922091266), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _126
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-802676743)) ^ 803199569), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _127
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(755366490 ^ 755875898), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _128
		{
			get
			{
				// -(1700524139) is -1700524139. The same first operand appears in _162, so only
				// the XOR literal tells the two apart.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(1700524139)) ^ -1699990017), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _129
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(2130271355 ^ 2129749519), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _13
		{
			get
			{
				// -276598196 is 8 × -34574775 + 4. An arithmetic right shift by 3 rounds down,
				// giving -34574775 before the XOR with -34584985.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-276598196 >> 3 ^ -34584985), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _130
		{
			get
			{
				// ~129881141 is -129881142. The bitwise complement of a positive int is always
				// negative, and the XOR with a negative literal then clears the sign bit.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~129881141 ^ -129363532), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _131
		{
			get
			{
				// -814769718 + 260628345 is -554141373, inside the int range, so unchecked has
				// nothing to wrap in this sum.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-814769718 + 260628345) ^ -554679349), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _132
		{
			get
			{
				// Subtracting a negative is addition: 367687729 + 402334483 = 770022212, below
				// int.MaxValue, so no wrap occurs.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(367687729 - -402334483) ^ 770548182), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _133
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1657897911 ^ -1658435883), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _134
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1947294410 ^ -1481966143 ^ -743203411), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _135
		{
			get
			{
				// 488909907 + 2145286189 is 2634196096, which is above int.MaxValue (2147483647).
				// A constant expression that overflows would not compile in a checked context;
				// unchecked lets it wrap to 2634196096 - 4294967296 = -1660771200 before the XOR.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(488909907 - -2145286189) ^ -1660248528), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _136
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1413307526 ^ 1412785724), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _137
		{
			get
			{
				// The left shift works modulo 2^32: -942801692 × 32 is -30169654144, and adding 7
				// × 4294967296 gives -104883072. Bits shifted past the top are dropped without
				// error, even outside an unchecked block.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-942801692 << 5 ^ -105404860), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _138
		{
			get
			{
				// 679318654 + -360028858 is 319289796. The same sum starts _177, with a different
				// literal after the XOR.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(679318654 + -360028858) ^ 319800074), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _139
		{
			get
			{
				// The only difference from _149 is the XOR literal; both first negate 36108237 to
				// -36108237.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(36108237)) ^ -36621589), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _14
		{
			get
			{
				// Positive literals whose XOR differs only in low-order bits still give an int
				// that Decode receives unchanged. Nothing here checks the value before the call.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(755366490 ^ 755356310), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _140
		{
			get
			{
				// Shares ~129881141 = -129881142 with _130 and _94.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~129881141 ^ -129363672), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _141
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1308978409 ^ -1309496837), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _142
		{
			get
			{
				// -(-798384509) is 798384509. _165 starts from the same value.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-798384509)) ^ 798907275), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _143
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-1142169957)) ^ 1142692453), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _144
		{
			get
			{
				// 1004306901 + -166119206 is 838187695, a positive int that fits, so unchecked
				// leaves it as is.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1004306901 + -166119206) ^ 838697381), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _145
		{
			get
			{
				// A third use of 91990982 as the left operand. Duplicated left operands do not
				// make the names equal, because the right operands differ.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(91990982 ^ 91459794), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _146
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(995032106 ^ 994494260), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _147
		{
			get
			{
				// Negating 450626056 gives -450626056, and XORing it with another negative number
				// gives a non-negative result because the two sign bits cancel.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(450626056)) ^ -450115888), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _148
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1445686252 ^ -1445155034), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _149
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(36108237)) ^ -36621553), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _15
		{
			get
			{
				// -1023815412 + -50340260 is -1074155672, above int.MinValue (-2147483648), so no
				// wrap. The same sum is reused by _212 and _230.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1023815412 + -50340260) ^ -1074166208), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _150
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-324982385 ^ -324785995), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _151
		{
			get
			{
				// ~1424388848 is -1424388849. _155 starts the same way, with a different XOR
				// literal.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~1424388848 ^ -1424902583), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _152
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(778933192 ^ 778414232), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _153
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(841039941 ^ 841579295), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _155
		{
			get
			{
				// Reuses ~1424388848 = -1424388849 from _151. The two getters reach separate
				// entries only through the XOR literal.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~1424388848 ^ -1424902549), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _156
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1657897911 ^ -1658435801), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _157
		{
			get
			{
				// Same first two literals as _115. Changing any one literal in the chain changes
				// the resource name Decode produces.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1904949066 ^ 1251708884 ^ -991462374), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _158
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-124136686 ^ -124655472), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _159
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(272509495)) ^ -271978939), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _16
		{
			get
			{
				// ~1582417295 is -1582417296. The same first operand appears in _223.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~1582417295 ^ -1582430952), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _160
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1004576597 ^ 1005102275), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _161
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-656249745 ^ -655730737), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _162
		{
			get
			{
				// -(1700524139) again, as in _128. The unchecked wrapper has no effect, since
				// negating a value other than int.MinValue cannot overflow.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(1700524139)) ^ -1699990465), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _163
		{
			get
			{
				// ~-1546326241 is 1546326240, a positive int that is then XORed with 1545808724.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-1546326241 ^ 1545808724), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _164
		{
			get
			{
				// 1525325642 + 914271059 is 2439596701, above int.MaxValue. In this unchecked
				// context it wraps to 2439596701 - 4294967296 = -1855370595, which is the value
				// XORed with -1855885021.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1525325642 - -914271059) ^ -1855885021), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _165
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-798384509)) ^ 798907061), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _166
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(722003583 ^ 721477037), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _167
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1493908599 ^ 392485439 ^ 1315429780), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _168
		{
			get
			{
				// 1335921129 << 6 multiplies by 64 to give 85498952256. Keeping only the low 32
				// bits leaves 3894573632, whose top bit is set, so as an int it is -400393664
				// before the XOR.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1335921129 << 6 ^ -399883866), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _169
		{
			get
			{
				// Negating the positive literal 1394420997 gives -1394420997.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(1394420997)) ^ -1393891061), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _17
		{
			get
			{
				// Shares its first two literals with _167, _198 and _90, so these four getters
				// differ only in the final literal of the chain.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1493908599 ^ 392485439 ^ 1315940038), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _170
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(429474004 ^ 428964654), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _171
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-748495839 ^ -747970523), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _172
		{
			get
			{
				// 1189073019 + 299803130 is 1488876149, within range. _79 starts with the same
				// sum.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1189073019 + 299803130) ^ 1488342651), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _173
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(703875731 ^ 704411275), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _174
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(993408909 ^ 993921967), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _175
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1812863419 ^ 802984910 ^ 1138407001), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _176
		{
			get
			{
				// Reuses -276598196 >> 3 = -34574775 from _13, paired with a different literal.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-276598196 >> 3 ^ -34057601), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _177
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(679318654 + -360028858) ^ 319800708), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _178
		{
			get
			{
				// -1343176046 - -232924495 is -1343176046 + 232924495 = -1110251551, which fits.
				// _185, _53 and _56 start with the same value.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1343176046 - -232924495) ^ -1109730389), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _179
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(116573156 ^ 117112752), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _18
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-124136686 ^ -124126486), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _180
		{
			get
			{
				// -973872551 is 8 × -121734069 + 1, so the arithmetic shift by 3 gives -121734069.
				// _238, _40 and _63 use the same shifted value.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-973872551 >> 3 ^ -122273771), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _181
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(91990982 ^ 91461550), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _182
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-541746003 ^ -541220641), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _183
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(36108237)) ^ -36621233), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _184
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(902842452 ^ 903378130), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _185
		{
			get
			{
				// Same left-hand value as _178 (-1110251551). The names differ because the XOR
				// literal differs.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1343176046 - -232924495) ^ -1109730447), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _186
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(993408909 ^ 993921815), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _187
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1662272793 ^ -1662810557), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _188
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(841039941 ^ 841579755), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _189
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(722003583 ^ 721476295), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _19
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1396931732 ^ 1396921864), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _190
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1926056488 ^ 1925543658), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _191
		{
			get
			{
				// ~1867380183 is -1867380184.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~1867380183 ^ -1866844444), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _192
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(587445569 ^ -1964034138 ^ -1444626895), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _193
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(722003583 ^ 721476255), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _194
		{
			get
			{
				// -649676458 is 64 × -10151195 + 22. The arithmetic shift by 6 rounds down to
				// -10151195 before the XOR with -9624049.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-649676458 >> 6 ^ -9624049), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _195
		{
			get
			{
				// -495487485 - 1565321629 is -2060809114. That is still above int.MinValue, so
				// unchecked does not wrap it. _311 starts with the same sum.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-495487485 - 1565321629) ^ -2061324142), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _196
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-628761013 ^ -628235595), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _197
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(116573156 ^ 117112556), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _198
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1493908599 ^ 392485439 ^ 1315429210), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _199
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-656249745 ^ -655732365), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _2
		{
			get
			{
				// -(621508173) is -621508173. Reused by _61.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(621508173)) ^ -621505931), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _20
		{
			get
			{
				// -1503228310 - 337923221 is -1841151531, which stays in range. Shared by _76 and
				// _85.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1503228310 - 337923221) ^ -1841141487), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _200
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(722003583 ^ 721476441), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _201
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(279283912 ^ 279819768), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _202
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1162144935 ^ 1162662301), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _203
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(968233399 ^ 968764659), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _204
		{
			get
			{
				// Reuses 1262018005 - 1646246638 = -384228633 from _107.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1262018005 - 1646246638) ^ -384753751), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _205
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-2049530230 ^ -2049008686), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _206
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(995032106 ^ 994492744), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _207
		{
			get
			{
				// 1888641184 is exactly 16 × 118040074, so -1888641184 >> 4 has no remainder to
				// round and gives exactly -118040074.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1888641184 >> 4 ^ -117513062), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _208
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1688014803 ^ 1969550528 ^ 301057637), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _209
		{
			get
			{
				// The chain mixes a positive first literal with two negative ones. Two negative
				// operands mean an even count, so the sign bit of the folded result is clear.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(2131573345 ^ -1795189775 ^ -335899632), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _21
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-2049530230 ^ -2049536176), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _210
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1717593296 ^ 1486974028 ^ -1053373706), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _211
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-465711655 ^ -466227123), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _212
		{
			get
			{
				// Same sum as _15 (-1074155672), with a different right operand.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1023815412 + -50340260) ^ -1074687242), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _213
		{
			get
			{
				// Reuses the wrapped value -1660771200 from _135. The overflow happens the same
				// way each time because the constant is folded by the compiler, not at run time.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(488909907 - -2145286189) ^ -1660249816), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _214
		{
			get
			{
				// -1265281856 × 16 is -20244509696. Adding 5 × 4294967296 gives 1230326784, so
				// -1265281856 << 4 is 1230326784, a positive int.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1265281856 << 4 ^ 1230860722), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _215
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1258307930 ^ 1258847462), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _216
		{
			get
			{
				// 669550058 + 2125352678 is 2794902736, above int.MaxValue. Wrapping gives
				// 2794902736 - 4294967296 = -1500064560, which is then XORed with -1499535082.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(669550058 - -2125352678) ^ -1499535082), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _217
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(116573156 ^ 117112372), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _218
		{
			get
			{
				// ~1418312919 is -1418312920. The same complement opens _31.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~1418312919 ^ -1417773326), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _219
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-111779355 ^ -111256575), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _22
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-635665781 ^ 635654446), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _220
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-635665781 ^ 636174490), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _221
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(87534535 ^ 88053311), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _222
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-541746003 ^ -541220177), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _223
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~1582417295 ^ -1582955396), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _224
		{
			get
			{
				// 1024178455 - 1987982814 is -963804359. _3 shares this starting value.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1024178455 - 1987982814) ^ -964313809), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _225
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(902842452 ^ 903378548), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _226
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(91990982 ^ 91461100), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _227
		{
			get
			{
				// 368546410 is 4 × 92136602 + 2, so the shift by 2 yields 92136602.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(368546410 >> 2 ^ 91609774), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _228
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(2001387665 ^ 2000879279), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _229
		{
			get
			{
				// 1095179205 >> 2 drops the low two bits (value 1), leaving 273794801. _72 starts
				// the same way.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1095179205 >> 2 ^ 274331833), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _23
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1043233429 ^ -1043216483), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _230
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1023815412 + -50340260) ^ -1074687686), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _231
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1258307930 ^ 1258848006), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _232
		{
			get
			{
				// 1846382877 + 1512613015 is 3358995892, above int.MaxValue. Unchecked wraps it to
				// 3358995892 - 4294967296 = -935971404.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1846382877 - -1512613015) ^ -935457838), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _233
		{
			get
			{
				// -1372840115 << 1 is -2745680230 before truncation. Adding 4294967296 gives
				// 1549287066, which is the int that is XORed with 1548746986.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1372840115 << 1 ^ 1548746986), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _234
		{
			get
			{
				// ~-2130192606 is 2130192605. _306 starts with the same value.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-2130192606 ^ 2129663655), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _235
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(116573156 ^ 117112160), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _236
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-111779355 ^ -111255701), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _237
		{
			get
			{
				// -1607504012 is 16 × -100469001 + 4, so the arithmetic shift by 4 gives
				// -100469001.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1607504012 >> 4 ^ -99956625), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _238
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-973872551 >> 3 ^ -122273047), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _239
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1308978409 ^ -1309495877), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _24
		{
			get
			{
				// ~-1144502855 is 1144502854.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-1144502855 ^ 1144492456), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _240
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-1814783058 ^ 1814256359), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _241
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(36108237)) ^ -36620557), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _242
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(993408909 ^ 993921351), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _243
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-656249745 ^ -655732037), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _244
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1662272793 ^ -1662811079), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _245
		{
			get
			{
				// Negating 208256076 gives -208256076. _49 uses the same start with another
				// literal.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(208256076)) ^ -207717028), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _246
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(841039941 ^ 841580215), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _247
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(993408909 ^ 993921393), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _248
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1424425023 ^ 1424965433), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _249
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(450626056)) ^ -450116888), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _25
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1496166135 ^ 1496182537), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _250
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(116573156 ^ 117112062), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _251
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1543412711 ^ 1542890691), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _252
		{
			get
			{
				// Same sum as _1 (-685817006). Only the XOR literal separates the two resources.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(926649025 + -1612466031) ^ -686326660), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _253
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-124136686 ^ -124654550), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _255
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1866506439 ^ -1867030405), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _26
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(2001387665 ^ 2001398701), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _27
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(2001387665 ^ 2001504433), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _270
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(2130271355 ^ 2129748791), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _28
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1979914693 ^ -1980066621), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _29
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-2130204973 ^ -2130606353), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _3
		{
			get
			{
				// Reuses -963804359 from _224.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1024178455 - 1987982814) ^ -963798635), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _30
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(703875731 ^ 704079869), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _305
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1424425023 ^ 1424965481), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _306
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-2130192606 ^ 2129663933), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _31
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~1418312919 ^ -1418700264), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _311
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-495487485 - 1565321629) ^ -2061323508), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _32
		{
			get
			{
				// -(-802676743) is 802676743, the same value used by _116 and _126.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-802676743)) ^ 802290009), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _33
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-541746003 ^ -541883099), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _34
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~129881141 ^ -129758678), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _35
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1384072543 ^ 1383686173), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _36
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-748495839 ^ -748370489), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _37
		{
			get
			{
				// -2029942482 - 2071907510 is -4101849992, below int.MinValue. Unchecked wrapping
				// adds 4294967296 and gives 193117304. _48 starts the same way.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-2029942482 - 2071907510) ^ 193253410), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _38
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1424425023 ^ 1424059613), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _39
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1162144935 ^ 1161986453), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _4
		{
			get
			{
				// -1130842100 is 64 × -17669408 + 12, so the arithmetic shift by 6 gives
				// -17669408. _73 uses the same shifted value.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1130842100 >> 6 ^ -17663830), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _40
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-973872551 >> 3 ^ -122154503), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _41
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1189325770 ^ 1189844158), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _42
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1926056488 ^ 1925543252), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _43
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1662272793 ^ -1662810781), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _44
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(142190750)) ^ -141661970), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _45
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1662272793 ^ -1662810765), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _46
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1424425023 ^ 1424965539), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _47
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-681744763 ^ -682272479), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _48
		{
			get
			{
				// Same wrapped start as _37 (193117304), XORed with a different literal.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-2029942482 - 2071907510) ^ 193627092), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _49
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(208256076)) ^ -207717376), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _5
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(755366490 ^ 755332656), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _50
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-111779355 ^ -111956525), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _51
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1262018005 - 1646246638) ^ -384754341), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _52
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(450626056)) ^ -450117060), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _53
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1343176046 - -232924495) ^ -1109731283), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _54
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1496166135 ^ 1495634211), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _55
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(844220550 ^ 844756826), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _56
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1343176046 - -232924495) ^ -1109731323), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _57
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1004306901 + -166119206) ^ 838698307), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _58
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-748495839 ^ -747969579), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _59
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1947294410 ^ -1481966143 ^ -743204617), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _6
		{
			get
			{
				// Reuses 1984545335 << 4 = 1687954288, the third getter to do so, after _101 and
				// _117.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1984545335 << 4 ^ 1688019362), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _60
		{
			get
			{
				// -(-1951455934) is 1951455934.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-1951455934)) ^ 1951428832), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _61
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(621508173)) ^ -620967497), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _62
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-324982385 ^ -324441725), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _63
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-973872551 >> 3 ^ -122274721), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _64
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(902842452 ^ 903350344), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _65
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1904949066 ^ 1251708884 ^ -991096588), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _66
		{
			get
			{
				// -602619929 + -708005354 is -1310625283, inside the int range, so no wrap occurs.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-602619929 + -708005354) ^ -1310117415), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _67
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1662272793 ^ -1662780725), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _68
		{
			get
			{
				// 313918051 + 1404598871 is 1718516922, below int.MaxValue, so unchecked changes
				// nothing.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(313918051 + 1404598871) ^ 1717976206), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _69
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(2104714646 ^ 2105222570), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _7
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(367687729 - -402334483) ^ 769956148), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _70
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1262018005 - 1646246638) ^ -384736605), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _71
		{
			get
			{
				// A three-literal chain with one positive and two negative operands. The even
				// count of negative operands leaves the folded result non-negative.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-667032687 ^ 1318815818 ^ -1766970473), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _72
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1095179205 >> 2 ^ 274302629), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _73
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1130842100 >> 6 ^ -17161540), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _74
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1947294410 ^ -1481966143 ^ -743184529), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _75
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1717593296 ^ 1486974028 ^ -1053378800), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _751
		{
			get
			{
				// The property name _751 breaks the numeric run of its neighbours, but the getter
				// works exactly like them; the name has no effect on which resource is read.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(722003583 ^ 721462795), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _76
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1503228310 - 337923221) ^ -1840643669), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _761
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(116573156 ^ 117080930), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _77
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-748495839 ^ -747987791), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _78
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-731545453 ^ -731004917), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _79
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1189073019 + 299803130) ^ 1488335573), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _8
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-731545453 ^ -731610929), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _80
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1265281856 << 4 ^ 1230834856), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _81
		{
			get
			{
				// 946153512 × 32 is 30276912384. Subtracting 7 × 4294967296 leaves 212141312, so
				// 946153512 << 5 is 212141312 before the XOR.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(946153512 << 5 ^ 212682160), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _82
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(279283912 ^ 279824496), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _83
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-57865215 ^ -58372927), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _84
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1424425023 ^ 1424965879), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _85
		{
			get
			{
				// Same start as _20 and _76 (-1841151531).
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-1503228310 - 337923221) ^ -1840643835), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _86
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-628761013 ^ -628253037), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _87
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1445686252 ^ -1445145356), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _88
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1260025738 ^ 1259485026), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _89
		{
			get
			{
				// Same sum as _144 and _57 (838187695), with yet another XOR literal.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1004306901 + -166119206) ^ 838728287), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _9
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1077998522 ^ -1077939294), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _90
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1493908599 ^ 392485439 ^ 1315415728), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _91
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-710900204 ^ -710359276), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _92
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(844220550 ^ 844728718), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _93
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1285479248 ^ -1040590850 ^ 1922085470), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _94
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~129881141 ^ -129340718), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _95
		{
			get
			{
				// 1243022969 + -291405253 is 951617716, which fits in an int.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(1243022969 + -291405253) ^ 951110036), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _96
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-289089772 ^ -288582084), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _97
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-753834057 ^ 2076477289 ^ -1461870098), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _98
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-1814783058 ^ 1814242665), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap _99
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-465711655 ^ -466252647), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap backward
		{
			get
			{
				// Named properties follow from here on. Their getters have exactly the same shape
				// as the numbered ones: Decode, then GetObject with resourceCulture, then a cast
				// to Bitmap.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-1592106431 ^ -1592646903), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap backward_fast
		{
			get
			{
				// -979539361 × 16 is -15672629776. Adding 4 × 4294967296 gives 1507239408, a
				// positive int; EEMS_small2 reuses the same shift.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-979539361 << 4 ^ 1507779756), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap EE10_small
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-402020454 ^ -402528544), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap EEMS_small
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-996008377 ^ -995467307), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap EEMS_small1
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1260025738 ^ 1259484704), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap EEMS_small2
		{
			get
			{
				// Same shift as backward_fast (1507239408), paired with a different literal, so it
				// reads a different entry.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-979539361 << 4 ^ 1507779636), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap EEMS_small3
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-212853004 ^ -212312278), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap EEMS_small4
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(~-1814783058 ^ 1814242729), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap math_add
		{
			get
			{
				// Fourth use of 802676743 from -(-802676743), after _116, _126 and _32.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(-802676743)) ^ 803185173), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap math_assign
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(54768780 ^ 55309994), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap math_divide
		{
			get
			{
				// Reuses 367687729 - -402334483 = 770022212, the same sum as _132 and _7.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(367687729 - -402334483) ^ 770562308), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap math_multiply
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-715007528 ^ -714499198), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap math_subtract
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1396931732 ^ 1397440236), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap search_add
		{
			get
			{
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(-324982385 ^ -324441319), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap zoom
		{
			get
			{
				// Shares its first literal 1384072543 with _104 and _35.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(1384072543 ^ 1383532529), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		internal static global::System.Drawing.Bitmap zoom1
		{
			get
			{
				// Ends the properties: -(142190750) is -142190750, the same start as _123 and _44.
				// As in every getter above, a non-Bitmap object under this name makes the cast
				// throw.
				object obj = ResourceManager.GetObject(StringProtection.StringDecoder.Decode(unchecked(-(142190750)) ^ -141683240), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
	}
}
