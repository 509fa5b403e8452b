/*
 * Computes an MD5 digest incrementally in the RFC 1321 layout. Input bytes collect in a four-byte
 * wordBuffer; each full word is packed little-endian into the sixteen-word block, and a full block
 * runs ProcessBlock, which mixes it through 64 steps and adds the result into stateA to stateD.
 * Callers feed data with Update or BlockUpdate any number of times and then call DoFinal, which
 * pads, appends the bit length, writes the 16 digest bytes and resets, so one instance can hash
 * again afterwards.
 */
namespace A
{
	internal class Md5Digest
	{
		private const int DigestLength = 16;

		//   input buffer
		private byte[] wordBuffer;
		/// <summary>
		/// Bytes in wordBuffer that do not yet form a full word; between calls it is 0 to 3.
		/// </summary>
		private int wordBufferOffset;

		// number of message bytes processed
		private long byteCount;

		// digest values in the same order as defined in RFC1321
		private int stateA;
		private int stateB;
		private int stateC;
		private int stateD;

		// 32-bit words used by the digest calculation as they are created.
		private int[] block = new int[16];
		/// <summary>
		/// How many words of block are filled; it returns to 0 after every ProcessBlock.
		/// </summary>
		private int blockOffset;

		internal Md5Digest()
		{
			// Reset loads the initial state, so a new instance is ready for input.
			this.wordBuffer = new byte[ 4 ];

			this.Reset();
		}
		
		/// <summary>
		/// Rotation amounts for the four rounds: Snm is round n's shift for step m, repeating every
		/// four steps.
		/// </summary>
		private static readonly int S11 = 7;
		private static readonly int S12 = 12;
		private static readonly int S13 = 17;
		private static readonly int S14 = 22;
		private static readonly int S21 = 5;
		private static readonly int S22 = 9;
		private static readonly int S23 = 14;
		private static readonly int S24 = 20;
		private static readonly int S31 = 4;
		private static readonly int S32 = 11;
		private static readonly int S33 = 16;
		private static readonly int S34 = 23;
		private static readonly int S41 = 6;
		private static readonly int S42 = 10;
		private static readonly int S43 = 15;
		private static readonly int S44 = 21;

		//	Adds a single byte to the message
		internal void Update( byte input )
		{
			this.wordBuffer[ this.wordBufferOffset++ ] = input;

			if ( this.wordBufferOffset == this.wordBuffer.Length )
			{
				this.ProcessWord( this.wordBuffer, 0 );
				this.wordBufferOffset = 0;
			}

			++this.byteCount;
		}

		//	adds length bytes of input, starting at offset, to the message
		internal void BlockUpdate( byte[] input, int offset, int length )
		{
			// Bytes go one at a time until the word buffer is empty, so the fast path below can
			// read whole words straight from input.
			while ( this.wordBufferOffset != 0 && length > 0 )
			{
				this.Update( input[ offset ] );
				++offset;
				--length;
			}

			// ProcessWord does not count bytes, so byteCount is advanced here; the strict
			// comparison leaves a final exact word to Update, which processes it the same way.
			while ( length > this.wordBuffer.Length )
			{
				this.ProcessWord( input, offset );

				offset += this.wordBuffer.Length;
				length -= this.wordBuffer.Length;
				this.byteCount += ( long ) this.wordBuffer.Length;
			}

			for ( ; length > 0; --length )
			{
				this.Update( input[ offset ] );
				++offset;
			}
		}

		//	adds the pad bytes to the message
		internal void Finish()
		{
			// The length is captured before padding, because the padding bytes below also pass
			// through Update and raise byteCount.
			long bitLength = this.byteCount << 3;

			// 0x80 marks the end of the message, then zeros fill the current word. The rest of the
			// block is already zero because ProcessBlock and Reset clear it, which has the same
			// effect as zero padding. Example: a 3-byte message gets 0x80 to complete word 0, then
			// 24 goes into block[14].
			this.Update( ( byte ) 128 );

			while ( this.wordBufferOffset != 0 )
				this.Update( ( byte ) 0 );

			this.ProcessLength( bitLength );
			this.ProcessBlock();
		}

		internal void ProcessWord( byte[] input, int offset )
		{
			// Packs four bytes little-endian, e.g. 01 02 03 04 becomes 0x04030201; input must hold
			// offset + 4 bytes.
			this.block[ this.blockOffset++ ] = ( int ) input[ offset ] & ( int ) byte.MaxValue | ( ( int ) input[ offset + 1 ] & ( int ) byte.MaxValue ) << 8 | ( ( int ) input[ offset + 2 ] & ( int ) byte.MaxValue ) << 16 | ( ( int ) input[ offset + 3 ] & ( int ) byte.MaxValue ) << 24;

			if ( this.blockOffset == 16 )
				this.ProcessBlock();
		}

		//	adds the current message length (before padding) to the message
		internal void ProcessLength( long bitLength )
		{
			// Words 14 and 15 hold the length; if 15 words are already used there is no room, so
			// that block is processed and the length goes into a fresh zeroed block.
			if ( this.blockOffset > 14 )
				this.ProcessBlock();

			this.block[ 14 ] = ( int ) ( bitLength & (long) uint.MaxValue );
			// The bit length is stored low word first.
			this.block[ 15 ] = ( int ) ( bitLength >> 32 );
		}

		private void UnpackWord( int word, byte[] output, int offset )
		{
			output[ offset ] = ( byte ) word;
			output[ offset + 1 ] = ( byte ) ( word >> 8 );
			output[ offset + 2 ] = ( byte ) ( word >> 16 );
			output[ offset + 3 ] = ( byte ) ( word >> 24 );
		}

		internal int DoFinal( byte[] output, int offset )
		{
			// output needs at least offset + 16 bytes; the state words are written little-endian
			// in the order A, B, C, D.
			this.Finish();
			this.UnpackWord( this.stateA, output, offset );
			this.UnpackWord( this.stateB, output, offset + 4 );
			this.UnpackWord( this.stateC, output, offset + 8 );
			this.UnpackWord( this.stateD, output, offset + 12 );
			// Resetting lets the same instance hash a new message.
			this.Reset();

			return 16;
		}

		internal void Reset()
		{
			this.byteCount = 0L;
			this.wordBufferOffset = 0;

			System.Array.Clear( ( System.Array ) this.wordBuffer, 0, this.wordBuffer.Length );

			// RFC 1321 initial register values, written as signed ints.
			this.stateA = 1732584193;
			this.stateB = -271733879;
			this.stateC = -1732584194;
			this.stateD = 271733878;
			this.blockOffset = 0;

			int index = 0;

			while ( index != this.block.Length )
				this.block[ index++ ] = 0;
		}

		private int RotateLeft( int value, int shift )
		{
			int left = value << shift;
			// The cast to uint makes the right shift fill with zeros instead of copying the sign
			// bit; shifts used here are 4 to 23, never 0 or 32.
			int right = ( int ) ( ( uint ) value >> ( 32 - shift ) );

			return left | right;
		}

		private int FunctionF( int x, int y, int z )
		{
			return ( x & y ) | ( ~x & z );
		}

		private int FunctionG( int x, int y, int z )
		{
			return ( x & z ) | ( y & ~z );
		}

		private int FunctionH( int x, int y, int z )
		{
			return x ^ y ^ z;
		}

		private int FunctionI( int x, int y, int z )
		{
			return y ^ ( x | ~z );
		}

		internal void ProcessBlock()
		{
			int a = this.stateA;
			int b = this.stateB;
			int c = this.stateC;
			int d = this.stateD;

			// Round 1: each step adds a round function, one message word and a per-step constant,
			// rotates, then adds the next register; int additions wrap, giving the modulo 2^32
			// arithmetic MD5 needs. Rounds 2 to 4 below read the words in other orders.
			a = this.RotateLeft( a + this.FunctionF( b, c, d ) + this.block[ 0 ] + -680876936, Md5Digest.S11 ) + b;
			d = this.RotateLeft( d + this.FunctionF( a, b, c ) + this.block[ 1 ] + -389564586, Md5Digest.S12 ) + a;
			c = this.RotateLeft( c + this.FunctionF( d, a, b ) + this.block[ 2 ] + 606105819, Md5Digest.S13 ) + d;
			b = this.RotateLeft( b + this.FunctionF( c, d, a ) + this.block[ 3 ] + -1044525330, Md5Digest.S14 ) + c;
			a = this.RotateLeft( a + this.FunctionF( b, c, d ) + this.block[ 4 ] + -176418897, Md5Digest.S11 ) + b;
			d = this.RotateLeft( d + this.FunctionF( a, b, c ) + this.block[ 5 ] + 1200080426, Md5Digest.S12 ) + a;
			c = this.RotateLeft( c + this.FunctionF( d, a, b ) + this.block[ 6 ] + -1473231341, Md5Digest.S13 ) + d;
			b = this.RotateLeft( b + this.FunctionF( c, d, a ) + this.block[ 7 ] + -45705983, Md5Digest.S14 ) + c;
			a = this.RotateLeft( a + this.FunctionF( b, c, d ) + this.block[ 8 ] + 1770035416, Md5Digest.S11 ) + b;
			d = this.RotateLeft( d + this.FunctionF( a, b, c ) + this.block[ 9 ] + -1958414417, Md5Digest.S12 ) + a;
			c = this.RotateLeft( c + this.FunctionF( d, a, b ) + this.block[ 10 ] + -42063, Md5Digest.S13 ) + d;
			b = this.RotateLeft( b + this.FunctionF( c, d, a ) + this.block[ 11 ] + -1990404162, Md5Digest.S14 ) + c;
			a = this.RotateLeft( a + this.FunctionF( b, c, d ) + this.block[ 12 ] + 1804603682, Md5Digest.S11 ) + b;
			d = this.RotateLeft( d + this.FunctionF( a, b, c ) + this.block[ 13 ] + -40341101, Md5Digest.S12 ) + a;
			c = this.RotateLeft( c + this.FunctionF( d, a, b ) + this.block[ 14 ] + -1502002290, Md5Digest.S13 ) + d;
			b = this.RotateLeft( b + this.FunctionF( c, d, a ) + this.block[ 15 ] + 1236535329, Md5Digest.S14 ) + c;

			a = this.RotateLeft( a + this.FunctionG( b, c, d ) + this.block[ 1 ] + -165796510, Md5Digest.S21 ) + b;
			d = this.RotateLeft( d + this.FunctionG( a, b, c ) + this.block[ 6 ] + -1069501632, Md5Digest.S22 ) + a;
			c = this.RotateLeft( c + this.FunctionG( d, a, b ) + this.block[ 11 ] + 643717713, Md5Digest.S23 ) + d;
			b = this.RotateLeft( b + this.FunctionG( c, d, a ) + this.block[ 0 ] + -373897302, Md5Digest.S24 ) + c;
			a = this.RotateLeft( a + this.FunctionG( b, c, d ) + this.block[ 5 ] + -701558691, Md5Digest.S21 ) + b;
			d = this.RotateLeft( d + this.FunctionG( a, b, c ) + this.block[ 10 ] + 38016083, Md5Digest.S22 ) + a;
			c = this.RotateLeft( c + this.FunctionG( d, a, b ) + this.block[ 15 ] + -660478335, Md5Digest.S23 ) + d;
			b = this.RotateLeft( b + this.FunctionG( c, d, a ) + this.block[ 4 ] + -405537848, Md5Digest.S24 ) + c;
			a = this.RotateLeft( a + this.FunctionG( b, c, d ) + this.block[ 9 ] + 568446438, Md5Digest.S21 ) + b;
			d = this.RotateLeft( d + this.FunctionG( a, b, c ) + this.block[ 14 ] + -1019803690, Md5Digest.S22 ) + a;
			c = this.RotateLeft( c + this.FunctionG( d, a, b ) + this.block[ 3 ] + -187363961, Md5Digest.S23 ) + d;
			b = this.RotateLeft( b + this.FunctionG( c, d, a ) + this.block[ 8 ] + 1163531501, Md5Digest.S24 ) + c;
			a = this.RotateLeft( a + this.FunctionG( b, c, d ) + this.block[ 13 ] + -1444681467, Md5Digest.S21 ) + b;
			d = this.RotateLeft( d + this.FunctionG( a, b, c ) + this.block[ 2 ] + -51403784, Md5Digest.S22 ) + a;
			c = this.RotateLeft( c + this.FunctionG( d, a, b ) + this.block[ 7 ] + 1735328473, Md5Digest.S23 ) + d;
			b = this.RotateLeft( b + this.FunctionG( c, d, a ) + this.block[ 12 ] + -1926607734, Md5Digest.S24 ) + c;

			a = this.RotateLeft( a + this.FunctionH( b, c, d ) + this.block[ 5 ] + -378558, Md5Digest.S31 ) + b;
			d = this.RotateLeft( d + this.FunctionH( a, b, c ) + this.block[ 8 ] + -2022574463, Md5Digest.S32 ) + a;
			c = this.RotateLeft( c + this.FunctionH( d, a, b ) + this.block[ 11 ] + 1839030562, Md5Digest.S33 ) + d;
			b = this.RotateLeft( b + this.FunctionH( c, d, a ) + this.block[ 14 ] + -35309556, Md5Digest.S34 ) + c;
			a = this.RotateLeft( a + this.FunctionH( b, c, d ) + this.block[ 1 ] + -1530992060, Md5Digest.S31 ) + b;
			d = this.RotateLeft( d + this.FunctionH( a, b, c ) + this.block[ 4 ] + 1272893353, Md5Digest.S32 ) + a;
			c = this.RotateLeft( c + this.FunctionH( d, a, b ) + this.block[ 7 ] + -155497632, Md5Digest.S33 ) + d;
			b = this.RotateLeft( b + this.FunctionH( c, d, a ) + this.block[ 10 ] + -1094730640, Md5Digest.S34 ) + c;
			a = this.RotateLeft( a + this.FunctionH( b, c, d ) + this.block[ 13 ] + 681279174, Md5Digest.S31 ) + b;
			d = this.RotateLeft( d + this.FunctionH( a, b, c ) + this.block[ 0 ] + -358537222, Md5Digest.S32 ) + a;
			c = this.RotateLeft( c + this.FunctionH( d, a, b ) + this.block[ 3 ] + -722521979, Md5Digest.S33 ) + d;
			b = this.RotateLeft( b + this.FunctionH( c, d, a ) + this.block[ 6 ] + 76029189, Md5Digest.S34 ) + c;
			a = this.RotateLeft( a + this.FunctionH( b, c, d ) + this.block[ 9 ] + -640364487, Md5Digest.S31 ) + b;
			d = this.RotateLeft( d + this.FunctionH( a, b, c ) + this.block[ 12 ] + -421815835, Md5Digest.S32 ) + a;
			c = this.RotateLeft( c + this.FunctionH( d, a, b ) + this.block[ 15 ] + 530742520, Md5Digest.S33 ) + d;
			b = this.RotateLeft( b + this.FunctionH( c, d, a ) + this.block[ 2 ] + -995338651, Md5Digest.S34 ) + c;

			a = this.RotateLeft( a + this.FunctionI( b, c, d ) + this.block[ 0 ] + -198630844, Md5Digest.S41 ) + b;
			d = this.RotateLeft( d + this.FunctionI( a, b, c ) + this.block[ 7 ] + 1126891415, Md5Digest.S42 ) + a;
			c = this.RotateLeft( c + this.FunctionI( d, a, b ) + this.block[ 14 ] + -1416354905, Md5Digest.S43 ) + d;
			b = this.RotateLeft( b + this.FunctionI( c, d, a ) + this.block[ 5 ] + -57434055, Md5Digest.S44 ) + c;
			a = this.RotateLeft( a + this.FunctionI( b, c, d ) + this.block[ 12 ] + 1700485571, Md5Digest.S41 ) + b;
			d = this.RotateLeft( d + this.FunctionI( a, b, c ) + this.block[ 3 ] + -1894986606, Md5Digest.S42 ) + a;
			c = this.RotateLeft( c + this.FunctionI( d, a, b ) + this.block[ 10 ] + -1051523, Md5Digest.S43 ) + d;
			b = this.RotateLeft( b + this.FunctionI( c, d, a ) + this.block[ 1 ] + -2054922799, Md5Digest.S44 ) + c;
			a = this.RotateLeft( a + this.FunctionI( b, c, d ) + this.block[ 8 ] + 1873313359, Md5Digest.S41 ) + b;
			d = this.RotateLeft( d + this.FunctionI( a, b, c ) + this.block[ 15 ] + -30611744, Md5Digest.S42 ) + a;
			c = this.RotateLeft( c + this.FunctionI( d, a, b ) + this.block[ 6 ] + -1560198380, Md5Digest.S43 ) + d;
			b = this.RotateLeft( b + this.FunctionI( c, d, a ) + this.block[ 13 ] + 1309151649, Md5Digest.S44 ) + c;
			a = this.RotateLeft( a + this.FunctionI( b, c, d ) + this.block[ 4 ] + -145523070, Md5Digest.S41 ) + b;
			d = this.RotateLeft( d + this.FunctionI( a, b, c ) + this.block[ 11 ] + -1120210379, Md5Digest.S42 ) + a;
			c = this.RotateLeft( c + this.FunctionI( d, a, b ) + this.block[ 2 ] + 718787259, Md5Digest.S43 ) + d;
			b = this.RotateLeft( b + this.FunctionI( c, d, a ) + this.block[ 9 ] + -343485551, Md5Digest.S44 ) + c;

			// The round result is added into the running state, then block is zeroed, which Finish
			// relies on for its padding.
			this.stateA += a;
			this.stateB += b;
			this.stateC += c;
			this.stateD += d;
			this.blockOffset = 0;

			int index = 0;

			while ( index != this.block.Length )
				this.block[ index++ ] = 0;
		}
	}
}
