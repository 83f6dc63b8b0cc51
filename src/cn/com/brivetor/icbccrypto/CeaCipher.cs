/*
 * Encrypts and decrypts byte arrays with a 16-byte block cipher. Each half of a block is 64 bits,
 * held as two 32-bit words in longs. Encrypt and Decrypt first call InitKey, which rebuilds the
 * shared ExtendKey table from the key, then run CEAEncrypt or CEADecrypt on each 16-byte block.
 * Input lengths that are not a multiple of 16 are handled by an overlapping final block, so the
 * output is as long as the input. The arithmetic helpers treat a long[] as a big-endian multiword
 * number: word 0 is most significant and each word stays below 2^32.
 */
using System;

namespace cn.com.brivetor.icbccrypto
{
	/// <summary>
	/// Holds key state in ExtendKey, which every block call reads. Set the key with InitKey, or
	/// through Encrypt or Decrypt, before calling CEAEncrypt or CEADecrypt directly.
	/// </summary>
	public class CeaCipher : java.lang.Object
	{
		/// <summary>
		/// Has 2*CEA_ROTATE+4 = 16 rows of two words. Rows 0 and 1 are added at the start of a
		/// block and subtracted at the end. Rows 2..13 feed the six rounds, and rows 14 and 15 are
		/// XORed in the middle step.
		/// </summary>
		internal long[][] ExtendKey;

		/// <summary>
		/// Number of rounds in each of the two round sequences of a block transform.
		/// </summary>
		internal int CEA_ROTATE;

		/// <summary>
		/// Number of 32-bit words per half block, so each half is 64 bits.
		/// </summary>
		internal int CEA_MPI_LONG;

		/// <summary>
		/// Both constants must be set before the allocation, because the table size comes from
		/// them. ExtendKey stays all zero until InitKey runs.
		/// </summary>
		public CeaCipher()
		{
			this.CEA_ROTATE = 6;
			this.CEA_MPI_LONG = 2;
			this.ExtendKey = CreateMatrix(2 * this.CEA_ROTATE + 4, this.CEA_MPI_LONG);
		}

		/// <summary>
		/// Allocates every row, so no row is null and all entries start at zero.
		/// </summary>
		private static long[][] CreateMatrix(int rows, int columns)
		{
			long[][] matrix = new long[rows][];
			for (int i = 0; i < rows; i++)
			{
				matrix[i] = new long[columns];
			}
			return matrix;
		}

		/// <summary>
		/// Returns -1 and writes nothing when in_len is below 16, otherwise returns 0. out_data
		/// must hold at least in_len bytes.
		/// </summary>
		public virtual int Decrypt(byte[] in_data, byte[] out_data, int in_len, byte[] key, int key_len)
		{
			if (in_len < 16)
			{
				return -1;
			}
			byte[] inBlock = new byte[16];
			byte[] outBlock = new byte[16];
			this.InitKey(key, key_len);
			// For in_len 37, remainder is 5 and blockCount is 2.
			int remainder = in_len % 16;
			int blockCount = in_len / 16;
			if (remainder == 0)
			{
				for (int i = 0; i < blockCount; i++)
				{
					int offset = i * 16;
					for (int j = 0; j < 16; j++)
					{
						inBlock[j] = in_data[offset];
						offset++;
					}
					this.CEADecrypt(inBlock, outBlock);
					offset = i * 16;
					for (int k = 0; k < 16; k++)
					{
						out_data[offset] = outBlock[k];
						offset++;
					}
				}
			}
			else
			{
				// With a remainder, all full blocks except the last are decrypted in place. For
				// in_len 37 that is only bytes 0..15.
				for (int i = 0; i < blockCount - 1; i++)
				{
					int offset = i * 16;
					for (int j = 0; j < 16; j++)
					{
						inBlock[j] = in_data[offset];
						offset++;
					}
					this.CEADecrypt(inBlock, outBlock);
					offset = i * 16;
					for (int k = 0; k < 16; k++)
					{
						out_data[offset] = outBlock[k];
						offset++;
					}
				}
				// The last 16 input bytes (21..36 for in_len 37) are decrypted first. Their first
				// remainder bytes are the final plaintext bytes, written at 32..36.
				int position = (blockCount - 1) * 16 + remainder;
				for (int i = 0; i < 16; i++)
				{
					inBlock[i] = in_data[position];
					position++;
				}
				this.CEADecrypt(inBlock, outBlock);
				position = blockCount * 16;
				for (int i = 0; i < remainder; i++)
				{
					out_data[position] = outBlock[i];
					position++;
				}
				position = (blockCount - 1) * 16;
				for (int i = 0; i < remainder; i++)
				{
					inBlock[i] = in_data[position];
					position++;
				}
				for (int i = remainder; i < 16; i++)
				{
					inBlock[i] = outBlock[i];
				}
				this.CEADecrypt(inBlock, outBlock);
				position = (blockCount - 1) * 16;
				for (int i = 0; i < 16; i++)
				{
					out_data[position] = outBlock[i];
					position++;
				}
			}
			return 0;
		}

		/// <summary>
		/// Maps each byte to 0..255. A byte of 200 casts to sbyte -56, and adding 256 gives 200
		/// again.
		/// </summary>
		public virtual void ByteToInt(byte[] source, int[] result, int length)
		{
			for (int i = 0; i < length; i++)
			{
				if ((sbyte)source[i] >= 0)
				{
					result[i] = (sbyte)source[i];
				}
				else
				{
					result[i] = (sbyte)source[i] + 256;
				}
			}
		}

		/// <summary>
		/// Adds from the last, least significant word upward. The carry is bits 32..39 of each word
		/// sum. A carry out of word 0 is dropped, so the result is modulo 2^(32*length). res may be
		/// the same array as s1, because each index is read before it is written.
		/// </summary>
		protected internal virtual void Add(long[] s1, long[] s2, long[] res, int length)
		{
			long carry = 0L;
			int i = length - 1;
			while (i >= 0)
			{
				res[i] = s1[i] + s2[i] + carry;
				carry = (long)((ulong)(res[i] & 1095216660480L) >> 32);
				res[i] &= 4294967295L;
				i--;
			}
		}

		public virtual void Xor(long[] s1, long[] s2, long[] result, int length)
		{
			for (int i = 0; i < length; i++)
			{
				result[i] = (s1[i] ^ s2[i]);
			}
		}

		/// <summary>
		/// Rotates the whole multiword value left by count bits. For length 2 and count 40:
		/// wordIndex is 1 and bitShift is 8, so buffer[0] = source[1]&lt;&lt;8 |
		/// source[0]&gt;&gt;24. The buffer lets result be the same array as source. With bitShift
		/// 0, backShift is 32, and words below 2^32 contribute nothing.
		/// </summary>
		public virtual void LShift(long[] source, long[] result, int count, int length)
		{
			long[] buffer = new long[length];
			count = count % (length * 32);
			int wordIndex = (int)((uint)count >> 5);
			int bitShift = count & 31;
			int backShift = 32 - bitShift;
			for (int i = 0; i < length; i++)
			{
				buffer[i] = (source[wordIndex] << bitShift & 4294967295L);
				wordIndex++;
				if (wordIndex >= length)
				{
					wordIndex = 0;
				}
				buffer[i] |= (long)((ulong)source[wordIndex] >> backShift) & 4294967295L;
			}
			for (int j = 0; j < length; j++)
			{
				result[j] = buffer[j];
			}
		}

		public virtual void Copy(long[] source, long[] result, int length)
		{
			for (int i = 0; i < length; i++)
			{
				result[i] = source[i];
			}
		}

		/// <summary>
		/// Subtracts from the last word upward. A negative word gets 2^32 added and passes a borrow
		/// on. A borrow out of word 0 is dropped, giving a result modulo 2^(32*length).
		/// </summary>
		public virtual void Sub(long[] s1, long[] s2, long[] result, int length)
		{
			long borrow = 0L;
			int i = length - 1;
			while (i >= 0)
			{
				result[i] = s1[i] - s2[i] - borrow;
				if (result[i] >= 0L)
				{
					borrow = 0L;
				}
				else
				{
					result[i] += 4294967296L;
					borrow = 1L;
				}
				i--;
			}
		}

		/// <summary>
		/// A right rotation is done as a left rotation by the complement. For length 2, count 5
		/// becomes a left rotation of 59. The second modulo turns count 0 into 0 instead of 64.
		/// </summary>
		public virtual void RShift(long[] source, long[] result, int count, int length)
		{
			count = count % (length * 32);
			count = length * 32 - count;
			count = count % (length * 32);
			this.LShift(source, result, count, length);
		}

		/// <summary>
		/// Turns values 0..255 back into bytes. For 200, subtracting 256 gives -56, whose low 8
		/// bits are again 200.
		/// </summary>
		public virtual void IntToByte(int[] source, byte[] result, int length)
		{
			for (int i = 0; i < length; i++)
			{
				if (source[i] < 128)
				{
					result[i] = (byte)source[i];
				}
				else
				{
					result[i] = (byte)(source[i] - 256);
				}
			}
		}

		/// <summary>
		/// Packs the key big-endian into 64-bit words and zero-pads it to a multiple of 8 bytes.
		/// For keylength 10, wordCount is 2 and bytes 10..15 are zero. It then derives all 16
		/// ExtendKey rows, overwriting any earlier key.
		/// </summary>
		public virtual void InitKey(byte[] key, int keylength)
		{
			long[][] keyWords = CreateMatrix(2 * this.CEA_ROTATE + 4, this.CEA_MPI_LONG);
			long[] lastKey = new long[this.CEA_MPI_LONG];
			long[] lastWord = new long[this.CEA_MPI_LONG];
			long[] sum = new long[this.CEA_MPI_LONG];
			long[] temp = new long[this.CEA_MPI_LONG];
			for (int i = 0; i < this.CEA_MPI_LONG; i++)
			{
				lastKey[i] = 0L;
				lastWord[i] = 0L;
				sum[i] = 0L;
				temp[i] = 0L;
			}
			int wordBytes = this.CEA_MPI_LONG * 4;
			int wordCount = (keylength + (wordBytes - 1)) / wordBytes;
			int[] keyBytes = new int[wordCount * wordBytes];
			for (int j = 0; j < wordCount * wordBytes; j++)
			{
				keyBytes[j] = 0;
			}
			this.ByteToInt(key, keyBytes, keylength);
			int position = 0;
			for (int row = 0; row < wordCount; row++)
			{
				for (int k = 0; k < this.CEA_MPI_LONG; k++)
				{
					keyWords[row][k] = 0L;
					for (int l = 0; l < 4; l++)
					{
						keyWords[row][k] = (keyWords[row][k] << 8 | (long)(keyBytes[position] & 255));
						position++;
					}
				}
			}
			// Row 0 starts from two fixed words. Each later row is the previous row rotated left
			// by its own index.
			this.ExtendKey[0][0] = 3084996963L;
			this.ExtendKey[0][1] = 2654435769L;
			for (int index = 1; index < 2 * this.CEA_ROTATE + 4; index++)
			{
				this.LShift(this.ExtendKey[index - 1], this.ExtendKey[index], index, this.CEA_MPI_LONG);
			}
			// Each round sets sum = lastKey + lastWord. The row becomes rotl(row + sum, 5) and is
			// stored as lastKey. Key word round % wordCount becomes rotl(word + new sum, sum[1]
			// mod 64) and is stored as lastWord. Key words are therefore reused and changed
			// cyclically, for example 0,1,0,1 with two words.
			for (int round = 0; round < 2 * this.CEA_ROTATE + 4; round++)
			{
				this.Add(lastKey, lastWord, sum, this.CEA_MPI_LONG);
				this.Add(this.ExtendKey[round], sum, temp, this.CEA_MPI_LONG);
				this.LShift(temp, this.ExtendKey[round], 5, this.CEA_MPI_LONG);
				this.Copy(this.ExtendKey[round], lastKey, this.CEA_MPI_LONG);
				this.Add(lastKey, lastWord, sum, this.CEA_MPI_LONG);
				int wordIndex = round % wordCount;
				this.Add(sum, keyWords[wordIndex], temp, this.CEA_MPI_LONG);
				long rotation = sum[1] % 64L;
				this.LShift(temp, keyWords[wordIndex], (int)rotation, this.CEA_MPI_LONG);
				this.Copy(keyWords[wordIndex], lastWord, this.CEA_MPI_LONG);
			}
		}

		/// <summary>
		/// Loads bytes 0..7 into left and 8..15 into right, big-endian, and adds rows 0 and 1. It
		/// runs six rounds and then the middle step. It then runs six rounds in reverse order that
		/// undo rounds of the same form, and finally subtracts rows 1 and 0. plain must hold 16
		/// bytes.
		/// </summary>
		public virtual void CEADecrypt(byte[] cipher, byte[] plain)
		{
			long[] left = new long[this.CEA_MPI_LONG];
			long[] right = new long[this.CEA_MPI_LONG];
			long[] work = new long[this.CEA_MPI_LONG];
			long[] shifted = new long[this.CEA_MPI_LONG];
			int[] bytes = new int[16];
			this.ByteToInt(cipher, bytes, 16);
			left[0] = ((long)bytes[0] << 24 | (long)bytes[1] << 16 | (long)bytes[2] << 8 | (long)bytes[3]);
			left[1] = ((long)bytes[4] << 24 | (long)bytes[5] << 16 | (long)bytes[6] << 8 | (long)bytes[7]);
			right[0] = ((long)bytes[8] << 24 | (long)bytes[9] << 16 | (long)bytes[10] << 8 | (long)bytes[11]);
			right[1] = ((long)bytes[12] << 24 | (long)bytes[13] << 16 | (long)bytes[14] << 8 | (long)bytes[15]);
			this.Add(left, this.ExtendKey[0], left, this.CEA_MPI_LONG);
			this.Add(right, this.ExtendKey[1], right, this.CEA_MPI_LONG);
			for (int i = 1; i <= this.CEA_ROTATE; i++)
			{
				this.Xor(left, right, work, this.CEA_MPI_LONG);
				// The rotation amount is the low 6 bits of the other half's low word, so it is
				// 0..63.
				int count = (int)(right[1] & 63L);
				this.LShift(work, shifted, count, this.CEA_MPI_LONG);
				this.Add(shifted, this.ExtendKey[2 * i], left, this.CEA_MPI_LONG);
				this.Xor(right, left, work, this.CEA_MPI_LONG);
				count = (int)(left[1] & 63L);
				this.LShift(work, shifted, count, this.CEA_MPI_LONG);
				this.Add(shifted, this.ExtendKey[2 * i + 1], right, this.CEA_MPI_LONG);
			}
			// The middle step XORs rows 14 and 15 into the halves and rotates each half left by 1.
			// It swaps the lowest bits of the two halves, then sets bit 31 of left's high word to
			// the XOR of its bits 31 and 30. This reverses CEAEncrypt's middle step.
			this.Xor(left, this.ExtendKey[2 * this.CEA_ROTATE + 2], work, this.CEA_MPI_LONG);
			this.Copy(work, left, this.CEA_MPI_LONG);
			this.Xor(right, this.ExtendKey[2 * this.CEA_ROTATE + 3], work, this.CEA_MPI_LONG);
			this.Copy(work, right, this.CEA_MPI_LONG);
			this.LShift(left, work, 1, this.CEA_MPI_LONG);
			this.LShift(right, shifted, 1, this.CEA_MPI_LONG);
			long bitA = work[1] & 1L;
			long bitB = shifted[1] & 1L;
			work[1] &= 4294967294L;
			work[1] |= bitB;
			shifted[1] &= 4294967294L;
			shifted[1] |= bitA;
			bitA = (work[0] & 2147483648L);
			bitB = ((work[0] & 1073741824L) << 1);
			bitA ^= bitB;
			work[0] &= 2147483647L;
			work[0] |= bitA;
			this.Copy(work, left, this.CEA_MPI_LONG);
			this.Copy(shifted, right, this.CEA_MPI_LONG);
			// Each step subtracts the key row, rotates right by the other half's low 6 bits, and
			// XORs with that half. This undoes one forward step, because the other half holds the
			// same value it had when the forward step ran.
			for (int j = this.CEA_ROTATE; j >= 1; j--)
			{
				this.Sub(right, this.ExtendKey[2 * j + 1], work, this.CEA_MPI_LONG);
				int count2 = (int)(left[1] & 63L);
				this.RShift(work, shifted, count2, this.CEA_MPI_LONG);
				this.Xor(shifted, left, right, this.CEA_MPI_LONG);
				this.Sub(left, this.ExtendKey[2 * j], work, this.CEA_MPI_LONG);
				count2 = (int)(right[1] & 63L);
				this.RShift(work, shifted, count2, this.CEA_MPI_LONG);
				this.Xor(shifted, right, left, this.CEA_MPI_LONG);
			}
			// Right is unwhitened and serialized before left, but each writes its own byte range,
			// so the order does not change the result.
			this.Sub(right, this.ExtendKey[1], work, this.CEA_MPI_LONG);
			bytes[8] = (int)(work[0] >> 24 & 255L);
			bytes[9] = (int)(work[0] >> 16 & 255L);
			bytes[10] = (int)(work[0] >> 8 & 255L);
			bytes[11] = (int)(work[0] & 255L);
			bytes[12] = (int)(work[1] >> 24 & 255L);
			bytes[13] = (int)(work[1] >> 16 & 255L);
			bytes[14] = (int)(work[1] >> 8 & 255L);
			bytes[15] = (int)(work[1] & 255L);
			this.Sub(left, this.ExtendKey[0], work, this.CEA_MPI_LONG);
			bytes[0] = (int)(work[0] >> 24 & 255L);
			bytes[1] = (int)(work[0] >> 16 & 255L);
			bytes[2] = (int)(work[0] >> 8 & 255L);
			bytes[3] = (int)(work[0] & 255L);
			bytes[4] = (int)(work[1] >> 24 & 255L);
			bytes[5] = (int)(work[1] >> 16 & 255L);
			bytes[6] = (int)(work[1] >> 8 & 255L);
			bytes[7] = (int)(work[1] & 255L);
			this.IntToByte(bytes, plain, 16);
		}

		/// <summary>
		/// Has the same shape as CEADecrypt except for the middle step. Since the round sequences
		/// cancel around that step, CEADecrypt inverts CEAEncrypt under the same ExtendKey.
		/// </summary>
		public virtual void CEAEncrypt(byte[] plain, byte[] cipher)
		{
			long[] left = new long[this.CEA_MPI_LONG];
			long[] right = new long[this.CEA_MPI_LONG];
			long[] work = new long[this.CEA_MPI_LONG];
			long[] shifted = new long[this.CEA_MPI_LONG];
			int[] bytes = new int[16];
			this.ByteToInt(plain, bytes, 16);
			left[0] = ((long)bytes[0] << 24 | (long)bytes[1] << 16 | (long)bytes[2] << 8 | (long)bytes[3]);
			left[1] = ((long)bytes[4] << 24 | (long)bytes[5] << 16 | (long)bytes[6] << 8 | (long)bytes[7]);
			right[0] = ((long)bytes[8] << 24 | (long)bytes[9] << 16 | (long)bytes[10] << 8 | (long)bytes[11]);
			right[1] = ((long)bytes[12] << 24 | (long)bytes[13] << 16 | (long)bytes[14] << 8 | (long)bytes[15]);
			this.Add(left, this.ExtendKey[0], left, this.CEA_MPI_LONG);
			this.Add(right, this.ExtendKey[1], right, this.CEA_MPI_LONG);
			for (int i = 1; i <= this.CEA_ROTATE; i++)
			{
				this.Xor(left, right, work, this.CEA_MPI_LONG);
				int count = (int)(right[1] & 63L);
				this.LShift(work, shifted, count, this.CEA_MPI_LONG);
				this.Add(shifted, this.ExtendKey[2 * i], left, this.CEA_MPI_LONG);
				this.Xor(right, left, work, this.CEA_MPI_LONG);
				count = (int)(left[1] & 63L);
				this.LShift(work, shifted, count, this.CEA_MPI_LONG);
				this.Add(shifted, this.ExtendKey[2 * i + 1], right, this.CEA_MPI_LONG);
			}
			// A left rotation by 63 is a right rotation by 1. Swapping the top bits afterwards
			// corresponds to swapping the lowest bits before the rotation.
			this.LShift(left, work, 63, this.CEA_MPI_LONG);
			this.LShift(right, shifted, 63, this.CEA_MPI_LONG);
			long bitA = work[0] & 2147483648L;
			long bitB = shifted[0] & 2147483648L;
			work[0] &= 2147483647L;
			work[0] |= bitB;
			shifted[0] &= 2147483647L;
			shifted[0] |= bitA;
			// After the rotation, bit 30 of the high word is the former bit 31, so this undoes
			// CEADecrypt's bit 31 XOR bit 30 step.
			bitA = (work[0] & 1073741824L);
			bitB = ((work[0] & 536870912L) << 1);
			bitA ^= bitB;
			work[0] &= 3221225471L;
			work[0] |= bitA;
			this.Xor(work, this.ExtendKey[2 * this.CEA_ROTATE + 2], left, this.CEA_MPI_LONG);
			this.Xor(shifted, this.ExtendKey[2 * this.CEA_ROTATE + 3], right, this.CEA_MPI_LONG);
			for (int j = this.CEA_ROTATE; j >= 1; j--)
			{
				this.Sub(right, this.ExtendKey[2 * j + 1], work, this.CEA_MPI_LONG);
				int count2 = (int)(left[1] & 63L);
				this.RShift(work, shifted, count2, this.CEA_MPI_LONG);
				this.Xor(shifted, left, right, this.CEA_MPI_LONG);
				this.Sub(left, this.ExtendKey[2 * j], work, this.CEA_MPI_LONG);
				count2 = (int)(right[1] & 63L);
				this.RShift(work, shifted, count2, this.CEA_MPI_LONG);
				this.Xor(shifted, right, left, this.CEA_MPI_LONG);
			}
			this.Sub(right, this.ExtendKey[1], work, this.CEA_MPI_LONG);
			bytes[8] = (int)(work[0] >> 24 & 255L);
			bytes[9] = (int)(work[0] >> 16 & 255L);
			bytes[10] = (int)(work[0] >> 8 & 255L);
			bytes[11] = (int)(work[0] & 255L);
			bytes[12] = (int)(work[1] >> 24 & 255L);
			bytes[13] = (int)(work[1] >> 16 & 255L);
			bytes[14] = (int)(work[1] >> 8 & 255L);
			bytes[15] = (int)(work[1] & 255L);
			this.Sub(left, this.ExtendKey[0], work, this.CEA_MPI_LONG);
			bytes[0] = (int)(work[0] >> 24 & 255L);
			bytes[1] = (int)(work[0] >> 16 & 255L);
			bytes[2] = (int)(work[0] >> 8 & 255L);
			bytes[3] = (int)(work[0] & 255L);
			bytes[4] = (int)(work[1] >> 24 & 255L);
			bytes[5] = (int)(work[1] >> 16 & 255L);
			bytes[6] = (int)(work[1] >> 8 & 255L);
			bytes[7] = (int)(work[1] & 255L);
			this.IntToByte(bytes, cipher, 16);
		}

		/// <summary>
		/// Returns -1 when in_len is below 16, otherwise 0. Each full block is encrypted on its
		/// own.
		/// </summary>
		public virtual int Encrypt(byte[] in_data, byte[] out_data, int in_len, byte[] key, int key_len)
		{
			if (in_len < 16)
			{
				return -1;
			}
			byte[] inBlock = new byte[16];
			byte[] outBlock = new byte[16];
			this.InitKey(key, key_len);
			int remainder = in_len % 16;
			int blockCount = in_len / 16;
			for (int i = 0; i < blockCount; i++)
			{
				int offset = i * 16;
				for (int j = 0; j < 16; j++)
				{
					inBlock[j] = in_data[offset];
					offset++;
				}
				this.CEAEncrypt(inBlock, outBlock);
				offset = i * 16;
				for (int k = 0; k < 16; k++)
				{
					out_data[offset] = outBlock[k];
					offset++;
				}
			}
			// Ciphertext stealing: for in_len 37, input bytes 32..36 are joined with output bytes
			// 21..31 and encrypted. The 16-byte result is written over 21..36, so the output stays
			// 37 bytes.
			if (remainder != 0)
			{
				int position = blockCount * 16;
				for (int i = 0; i < remainder; i++)
				{
					inBlock[i] = in_data[position];
					position++;
				}
				position = (blockCount - 1) * 16 + remainder;
				for (int i = remainder; i < 16; i++)
				{
					inBlock[i] = out_data[position];
					position++;
				}
				this.CEAEncrypt(inBlock, outBlock);
				position = (blockCount - 1) * 16 + remainder;
				for (int i = 0; i < 16; i++)
				{
					out_data[position] = outBlock[i];
					position++;
				}
			}
			return 0;
		}

		public static void main(string[] args)
		{
		}
	}
}
