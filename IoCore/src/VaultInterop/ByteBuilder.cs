using System;

namespace VaultInterop
{
	/// <summary>
	/// 动态缓冲区 | 类似于Java的ByteArrayOutputStream或C#的MemoryStream类<br/>
	/// 1.加入了缓冲区地址的灵活操作，不需要重新创建Buffer即可初始化缓冲区数据<br/>
	/// 2.加入了对缓冲区的子数据进行查找、替换、删除等操作<br/>
	/// </summary>
	internal class ByteBuilder
	{
		/// <summary>
		/// 缓冲区
		/// </summary>
		private byte[] _buffer;

		/// <summary>
		/// 扩容时按两倍增长
		/// </summary>
		private bool _doubleGrowth = false;
		/// <summary>
		/// 当前的字节数据大小
		/// </summary>
		private int _count = 0;


		/// <summary>
		/// This is the capacity that ResetCapacity restores. The constructor sets it to the initial
		/// size.
		/// </summary>
		private int _minLength = 0;

		/// <summary>
		/// 操作是否自行回收垃圾
		/// </summary>
		private bool _collectOnGrow = false;
		/// <summary>
		/// 操作是否自行回收垃圾 默认不开启
		/// </summary>
		public void SetCollectOnGrow(bool enabled)
		{
			this._collectOnGrow = enabled;
		}

		public void SetDoubleGrowth(bool enabled)
		{
			this._doubleGrowth = enabled;
		}

		/// <summary>
		/// 默认初始化256字节缓冲
		/// </summary>
		internal ByteBuilder() : this(256)
		{
		}

		/// <summary>
		/// 以文本编码后的字节初始化
		/// </summary>
		/// <param name="text"> 编码文本 </param>
		internal ByteBuilder(string text) : this(TextHelper._Im(text))
		{
		}

		/// <summary>
		/// 初始化一个字节数组
		/// </summary>
		internal ByteBuilder(byte[] data) : this(data, 0, data.Length)
		{
		}

		/// <summary>
		/// 将数组的范围数据参数作为对象的初始数据存储
		/// </summary>
		/// <param name="offset"> 起始的位置 </param>
		/// <param name="length"> 数组长度 </param>
		internal ByteBuilder(byte[] data, int offset, int length) : this(256)
		{
			this.SetContent(data, offset, length);
		}

		/// <summary>
		/// By default the encoding comes from TextHelper._QF(). WithEncoding replaces it for
		/// AssignString, AppendString, SliceText and ToEncodedText.
		/// </summary>
		private string _encodingName = VaultInterop.TextHelper._QF().WebName;

		/// <summary>
		/// 初始化指定默认大小的动态缓冲区
		/// </summary>
		/// <param name="capacity"> 动态缓冲区的默认大小 </param>
		internal ByteBuilder(int capacity)
		{
			this._buffer = new byte[capacity];
			// The initial capacity also becomes the size that ResetCapacity returns to.
			this._minLength = capacity;
		}

		/// <summary>
		/// 设置编码方式
		/// </summary>
		/// <param name="encodingName"> 编码名称 </param>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder WithEncoding(string encodingName)
		{
			this._encodingName = encodingName;
			return this;
		}

		/// <summary>
		/// 重置缓冲区并回收已分配的堆内存
		/// </summary>
		public void ResetCapacity()
		{
			this._count = 0;
			// A new array is allocated only when the current length differs from the minimum.
			if (this._buffer.Length != _minLength)
			{
				this._buffer = new byte[this._minLength];
			}
		}

		/// <summary>
		/// 重置缓冲器
		/// </summary>
		public void ResetCount()
		{
			// Only the count is cleared. The array and its old bytes are kept for reuse.
			this._count = 0;
		}

		/// <summary>
		/// 设置最低长度并回收已分配的堆内存
		/// </summary>
		/// <param name="minLength"> 最小长度预设置 </param>
		public void SetCapacity(int minLength)
		{
			// Changing the minimum also clears the content, through ResetCapacity.
			this._minLength = minLength;
			this.ResetCapacity();
		}

		/// <summary>
		/// 将初始化的数组范围的字节数据存储在缓冲区中
		/// </summary>
		/// <param name="offset"> 起始的位置 </param>
		/// <param name="length"> 数组长度 </param>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder SetContent(byte[] data, int offset, int length)
		{
			// Copying in place needs the current array to be strictly longer than the content. In
			// every other case the array is replaced.
			if (this._buffer.Length > length)
			{
				IoCore.TextStreams.CopyArray(data, offset, this._buffer, 0, length);
			}
			else
			{
				this._buffer = VaultInterop.TextHelper._uI(data, offset, length);
			}
			// The count is set to the new length whichever branch ran, so any earlier content is
			// discarded.
			_count = length;
			return this;
		}

		/// <summary>
		/// 将初始化的数组字节数据存储在缓冲区中
		/// </summary>
		/// <param name="length"> 数组长度 </param>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder SetContentLength(byte[] data, int length)
		{
			return this.SetContent(data, 0, length);
		}

		/// <summary>
		/// 将初始化的数组字节数据存储在缓冲区中
		/// </summary>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AssignBytes(byte[] data)
		{
			return this.SetContentLength(data, data.Length);
		}

		/// <summary>
		/// 将初始化的编码文本进行编码并存储在缓冲区中 根据初始化时选定的编码类型进行编码
		/// </summary>
		/// <param name="text"> 编码文本 </param>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AssignString(string text)
		{
			return AssignBytes(TextHelper._eH(text, _encodingName));
		}

		/// <summary>
		/// 动态数组对象进行插入一个字节数组
		/// </summary>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AssignOrAppend(byte[] data)
		{
			// An empty builder takes the data as its whole content. A non-empty one appends it.
			if (_count != 0)
			{
				return this.AppendBytes(data);
			}
			return AssignBytes(data);
		}

		/// <summary>
		/// 动态数组对象进行插入一个字节数组
		/// </summary>
		/// <param name="offset"> 起始位置 </param>
		/// <param name="count"> 截取字节长度 </param>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AssignOrAppendRange(byte[] data, int offset, int count)
		{
		 if (_count != 0)
		 {
		   return this.AppendRange(data, offset, offset + count);
		 }
		 return SetContent(data, offset, count);
		}

		/// <summary>
		/// 动态数组进行插入末尾
		/// </summary>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AppendBuilder(ByteBuilder other)
		{
			this.AppendBytes(other.ToArray());
			return this;
		}

		/// <summary>
		/// 动态数组进行插入一个编码文本
		/// </summary>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AppendString(string text)
		{
			return this.AppendBytes(TextHelper._eH(text, _encodingName));
		}

		/// <summary>
		/// 动态数组进行插入一个字节数组
		/// </summary>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AppendBytes(byte[] data)
		{
		 return AppendRange(data, 0, data.Length);
		}

		/// <summary>
		/// 动态数组对象进行插入一个字节数组
		/// </summary>
		/// <param name="start"> 起始位置 </param>
		/// <param name="end"> 结束位置 </param>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AppendRange(byte[] data, int start, int end)
		{
			if (data != null)
			{
				// The end index is exclusive, so end - start bytes are copied. A null array
				// appends nothing.
				int length = end - start;
				this.EnsureCapacity(length);
				IoCore.TextStreams.CopyArray(data, start, _buffer, _count, length);
				this._count += length;
			}
			return this;
		}

		/// <summary>
		/// 动态数组对象进行插入一个整数
		/// </summary>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AppendInt32(int value)
		{
			return this.AppendBytes(VaultInterop.TextHelper._VO(value));
		}

		/// <summary>
		/// 动态数组进行插入两个整数
		/// </summary>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AppendInt32Pair(int first, int second)
		{
			return this.AppendBytes(VaultInterop.TextHelper._zf(first, second));
		}

		/// <summary>
		/// 动态数组进行插入一个长整数
		/// </summary>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder AppendInt64(long value)
		{
			return this.AppendBytes(VaultInterop.TextHelper._nF(value, 8));
		}

		/// <summary>
		/// 向缓冲区字节末尾添加一个字节
		/// </summary>
		/// <param name="value"> 需要添加的字节内容 </param>
		public ByteBuilder AppendByte(byte value)
		{
			this.EnsureCapacity(1);
			this._buffer[this._count++] = value;
			return this;
		}

		/// <summary>
		/// 移除子数据
		/// </summary>
		public ByteBuilder RemoveRange(int start, int end)
		{
			// A range that is empty, reversed or past the count is ignored without error. The end
			// index is exclusive.
			if (0 <= start && start < end && end <= _count)
			{
				// Bytes after end are shifted left over the removed run. Stale bytes beyond the
				// new count are left in place.
				IoCore.TextStreams.CopyArray(_buffer, end, _buffer, start, _count - end);
				this._count -= end - start;
			}
			return this;
		}

		/// <summary>
		/// 在缓冲区合并入字节数据，缓冲区字节长度将增加
		/// </summary>
		public ByteBuilder InsertBytes(byte[] data, int index)
		{
			int oldCount = this._count;
			// Appending first grows the capacity and the count by data.Length. The shift below
			// then moves the old tail right and writes data into the gap.
			this.AppendBytes(data);
			// If index is outside the new count, the data stays appended at the end.
			if (0 <= index && index < this._count)
			{
				// Only oldCount - index bytes are moved, which is the content that sat at or after
				// index before the append.
				IoCore.TextStreams.CopyArray(_buffer, index, _buffer, index + data.Length, oldCount - index);
				IoCore.TextStreams.CopyArray(data, 0, _buffer, index, data.Length);
			}
			return this;
		}

		/// <summary>
		/// 删除子数据
		/// </summary>
		public ByteBuilder RemoveFrom(int start)
		{
			return this.RemoveRange(start, this._count);
		}

		/// <summary>
		/// 从指定位置开始，替换所有匹配的子数据
		/// </summary>
		/// <param name="pattern"> 要查找的字节数组数据 </param>
		/// <param name="replacement"> 替换成的字节数组数据 </param>
		/// <param name="start"> 寻找的起始位置 </param>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder ReplaceFrom(byte[] pattern, byte[] replacement, int start)
		{
			// A start outside 0.._count-1 leaves the content unchanged.
			if (0 <= start && start < this._count)
			{
				while (true)
				{
					int found = this.IndexOfFromStart(pattern, start);
					if (found == -1)
					{
						break;
					}
					int tailStart = found + pattern.Length;
					int newTailStart = found + replacement.Length;
					int delta = newTailStart - tailStart;
					// When the replacement is shorter, delta is negative and EnsureCapacity does
					// nothing. When it is longer, room is made before the tail is moved right.
					this.EnsureCapacity(delta);
					// The tail must move before the replacement is written. Otherwise a longer
					// replacement would overwrite tail bytes that have not been moved yet.
					IoCore.TextStreams.CopyArray(_buffer, tailStart, _buffer, newTailStart, this._count - tailStart);
					IoCore.TextStreams.CopyArray(replacement, 0, _buffer, found, replacement.Length);
					// Searching resumes after the inserted bytes, so a replacement that itself
					// contains the pattern is not matched again.
					start = found + replacement.Length;
					this._count += delta;
				}
			}
			return this;
		}

		/// <summary>
		/// 从缓冲区起始位置开始，替换所有匹配的子数据
		/// </summary>
		/// <param name="pattern"> 要查找的字节数组数据 </param>
		/// <param name="replacement"> 替换成的字节数组数据 </param>
		/// <returns> 对象自身引用 </returns>
		public ByteBuilder ReplaceAll(byte[] pattern, byte[] replacement)
		{
			return this.ReplaceFrom(pattern, replacement, 0);
		}

		/// <summary>
		/// 确保缓冲区能再容纳指定数量的字节
		/// </summary>
		private void EnsureCapacity(int extra)
		{
			int required = this._count + extra;
			if (this._buffer.Length < required)
			{
				// Growth adds a quarter on top of the required size, so repeated appends don't
				// reallocate every time. For example, with 250 bytes held and 10 more needed, the
				// required size is 260 and the new array holds 325.
				int newSize = required + (required / 4);
				if (_doubleGrowth)
				{
					// In doubling mode the new size starts from the current length and doubles
					// until it fits. For example, 256 bytes with 300 required grows to 512.
					newSize = Math.Max(_buffer.Length, 1);
					for (;newSize < required;newSize *= 2)
					{
					}
				}
				byte[] newBuffer = new byte[newSize];
				// Only the first _count bytes are carried over, because bytes past the count are
				// not content.
				IoCore.TextStreams.CopyArray(_buffer, 0, newBuffer, 0, _count);
				this._buffer = newBuffer;
				// A forced collection runs only when SetCollectOnGrow(true) was called. It runs
				// after the old array has been dropped, so that array can be reclaimed.
				if (_collectOnGrow)
				{
					System.GC.Collect();
				}
			}
		}

		/// <summary>
		/// 缓冲区是否以prefix开头
		/// </summary>
		public bool StartsWith(byte[] prefix)
		{
			if (this._count < prefix.Length)
			{
				return false;
			}
			for (int i = 0; i < prefix.Length; i++)
			{
				if (this._buffer[i] != prefix[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 检查数组是否以此开头
		/// </summary>
		public static bool HasPrefix(byte[] data, byte[] prefix)
		{
			if (data.Length < prefix.Length)
			{
				return false;
			}
			for (int i = 0; i < prefix.Length; i++)
			{
				if (data[i] != prefix[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 检查数组是否以suffix结尾
		/// </summary>
		public static bool HasSuffix(byte[] data, byte[] suffix)
		{
			if (data.Length < suffix.Length)
			{
				return false;
			}
			for (int i = 1; i <= suffix.Length; i++)
			{
				if (data[data.Length - i] != suffix[suffix.Length - i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 从起始位置开始，向后查找最近的符合结果样本的位置序号
		/// </summary>
		/// <returns>搜到的第一个匹配的位置</returns>
		public static int IndexOfFrom(byte[] data, byte[] pattern, int start)
		{
			return IndexOfRange(data, pattern, start, data.Length);
		}

		/// <summary>
		/// 从起始位置开始，向后查找最近的符合结果样本的位置序号
		/// </summary>
		/// <returns>搜到的第一个匹配的位置</returns>
		public static int IndexOfRange(byte[] data, byte[] pattern, int start, int end)
		{
			// limit is one past the last start position where the pattern still fits before end.
			// For example, with end 10 and a 3-byte pattern, positions 0 to 7 are tried, so limit
			// is 8.
			int limit = end - pattern.Length + 1;
			// An empty pattern never matches, and neither does a pattern longer than the range.
			if (pattern.Length == 0 || limit < 0)
			{
				return -1;
			}
			byte first = pattern[0];
			for (int i = start; i < limit; i++)
			{
				// The first byte is compared before the inner loop runs, so a full comparison is
				// made only where it could match.
				if (data[i] == first)
				{
					int j = 1;
					for (; j < pattern.Length; j++)
					{
						if (data[i + j] != pattern[j])
						{
							break;
						}
					}
					if (j == pattern.Length)
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// 从起始位置开始，向后查找最近的符合结果样本的位置序号
		/// </summary>
		/// <returns>搜到的第一个匹配的位置</returns>
		public static int IndexOfAll(byte[] data, byte[] pattern)
		{
			return IndexOfRange(data, pattern, 0, data.Length);
		}

		/// <summary>
		/// 从起始位置开始 向后查找最近的符合结果样本的位置序号
		/// </summary>
		public int IndexOfFromStart(byte[] pattern, int start)
		{
			return IndexOfRange(_buffer, pattern, start, _count);
		}

		/// <summary>
		/// 从起始位置开始，向后查找最近的符合结果样本的位置序号
		/// </summary>
		/// <returns>搜到的第一个匹配的位置</returns>
		public int IndexOfWithin(byte[] pattern, int start, int end)
		{
			return IndexOfRange(_buffer, pattern, start, end);
		}

		/// <summary>
		/// 从起始位置开始 向后查找最近的符合结果样本的位置序号
		/// </summary>
		public int IndexOfInBuffer(byte[] pattern)
		{
			return IndexOfRange(_buffer, pattern, 0, _count);
		}

		/// <summary>
		/// 从起始位置开始，向前查找最近的符合结果样本的位置序号
		/// 略过结束位置以后的数据
		/// </summary>
		public static int LastIndexOfRange(byte[] data, byte[] pattern, int start, int stop)
		{
			// Start is moved back so that a match beginning there still fits before the original
			// start index. For example, a start of 9 with a 3-byte pattern begins scanning at 7.
			start -= pattern.Length - 1;
			if (start < 0)
			{
				return -1;
			}
			byte first = pattern[0];
			// Stop is exclusive, so a stop of -1 scans down to and including index 0.
			for (int i = start; i > stop; i--)
			{
				if (data[i] == first)
				{
					int j = 1;
					for (; j < pattern.Length; j++)
					{
						if (data[i + j] != pattern[j])
						{
							break;
						}
					}
					if (j == pattern.Length)
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// 从数组末尾向前查找样本数据最后出现的位置
		/// </summary>
		public static int LastIndexOfAll(byte[] data, byte[] pattern)
		{
			return LastIndexOfRange(data, pattern, data.Length - 1, -1);
		}

		/// <summary>
		/// 对象子数据缓冲器 从起始位置开始，向前查找最近的符合结果样本的位置序号
		/// </summary>
		public int LastIndexOfFrom(byte[] pattern, int start)
		{
			return LastIndexOfRange(_buffer, pattern, start, -1);
		}

		/// <summary>
		/// 从缓冲区末尾开始 向前查找最近的符合结果样本的位置序号 对象子数据缓冲器
		/// </summary>
		public int LastIndexOfInBuffer(byte[] pattern)
		{
			return LastIndexOfRange(_buffer, pattern, _count - 1, -1);
		}

		/// <summary>
		/// 在指定位置写入大端序32位整数
		/// </summary>
		public void WriteInt32BigEndian(int index, int value)
		{
			// The most significant byte goes to the lowest index. For example, 0x01020304 is
			// stored as 01 02 03 04.
			this._buffer[index + 3] = (byte)(value & 0xFF);
			this._buffer[index + 2] = (byte)((value >> 8) & 0xFF);
			this._buffer[index + 1] = (byte)((value >> 16) & 0xFF);
			this._buffer[index] = (byte)((value >> 24) & 0xFF);
		}

		/// <summary>
		/// 读取指定位置的大端序32位整数
		/// </summary>
		public int ReadInt32BigEndian(int index)
		{
			// This joins two 16-bit halves, each assembled from two bytes, into one big-endian
			// value. For example, 01 02 03 04 reads as 0x01020304.
			return (int) ((long)((_buffer[index] & 0xFF) << 8 | _buffer[index + 1] & 0xFF) << 16 |
			              ((_buffer[index + 2] & 0xFF) << 8 | _buffer[index + 3] & 0xFF));
		}

		/// <summary>
		/// 获得某一个位置的byte
		/// </summary>
		public byte GetByte(int index)
		{
		 return this._buffer[index];
		}

		/// <summary>
		/// 返回缓冲区数据复制
		/// </summary>
		/// <returns> 字节数组 </returns>
		public byte[] ToArray()
		{
			// The result is a new array holding exactly _count bytes, so later changes to the
			// builder do not reach it.
			byte[] result = new byte[_count];
			IoCore.TextStreams.CopyArray(_buffer, 0, result, 0, _count);
			return result;
		}

		/// <summary>
		/// 取出位置start到end的字节数组
		/// </summary>
		public byte[] Slice(int start, int end)
		{
			// The end index is exclusive, so end - start bytes are returned.
			byte[] result = new byte[end - start];
			IoCore.TextStreams.CopyArray(_buffer, start, result, 0, end - start);
			return result;
		}

		/// <summary>
		/// 从start到len的子数据
		/// </summary>
		public byte[] SliceFrom(int start)
		{
			return Slice(start, _count);
		}

		/// <summary>
		/// 返回真实存储的字节数据长度
		/// </summary>
		/// <returns> 字节数据长度 </returns>
		public int GetCount()
		{
			return _count;
		}

		/// <summary>
		/// 返回内部缓冲区
		/// </summary>
		/// <returns> 内部字节数组 </returns>
		public byte[] GetBuffer()
		{
			// This returns the live internal array. Its length is the capacity, and only the first
			// GetCount() bytes are content.
			return _buffer;
		}

		/// <summary>
		/// 测试两个字节数组内容是否相同
		/// </summary>
		public static bool ContentEquals(byte[] first, byte[] second)
		{
			// A null array never equals anything, not even another null.
			if (first == null || second == null || first.Length != second.Length)
			{
				return false;
			}
			for (int i = 0; i < first.Length; i++)
			{
				if (first[i] != second[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 测试两个字节数组内容的片断是否相同
		/// </summary>
		public static bool RangeEquals(byte[] first, int firstOffset, byte[] second, int secondOffset, int length)
		{
			if (first == null || second == null)
			{
				return false;
			}
			if (firstOffset < 0)
			{
				firstOffset = 0;
			}
			if (secondOffset < 0)
			{
				secondOffset = 0;
			}
			// Negative offsets were clamped to 0 above. A slice that does not fit in either array
			// counts as unequal.
			if (first.Length - firstOffset < length || second.Length - secondOffset < length)
			{
				return false;
			}
			for (int i = 0; i < length; i++)
			{
				if (first[firstOffset + i] != second[secondOffset + i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 寻找数组对比中，当第一个内容相同的数组命中后，即获得命中下标并退出寻找
		///
		/// 如果没有找到匹配元素，则返回-1
		/// </summary>
		/// <param name="candidates"> 搜索后能匹配的子数据内容,匹配后返回其数组代码 </param>
		/// <returns> 匹配的所在位置索引，返回-1表示没有匹配 </returns>
		public static int FindFirstMatch(byte[] data, byte[][] candidates)
		{
			// Returns the index of the first candidate whose whole content equals data, so earlier
			// candidates take priority.
			for (int i = 0; i < candidates.Length; i++)
			{
				if (ContentEquals(data, candidates[i]))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// 初始化后的数据内容 导出为文本内容
		/// </summary>
		/// <returns> 编码文本 </returns>
		public string ToText()
		{
			// This conversion does not pass _encodingName, unlike SliceText and ToEncodedText.
			return TextHelper._IJ(_buffer, 0, _count);
		}

		/// <summary>
		/// 将缓冲区中的位于起始位置和结尾位置的字节信息按设定的编码转为文本数据
		/// </summary>
		public string SliceText(int start, int end)
		{
			return TextHelper._SR(_buffer, start, end - start, _encodingName);
		}

		/// <summary>
		/// 将缓冲区数据按设定的编码转为文本数据
		/// </summary>
		public string ToEncodedText()
		{
			return TextHelper._SR(_buffer, 0, _count, _encodingName);
		}
	}

}
