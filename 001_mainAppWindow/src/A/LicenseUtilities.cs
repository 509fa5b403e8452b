/*
 * Helper routines for the license code: byte-array copying, trimming and comparison, Base32 and
 * hex encoding, URL form encoding, wildcard-to-regex conversion, splitting on multi-character
 * separators, and GUID-shaped text derived from an MD5 hash. Most text fragments come from
 * StringTable, so separators and formats are defined there. ToBase32 and FromBase32 pack 5-bit
 * groups least-significant bit first through Base32Alphabet, and LicenseCrypto relies on them
 * together with the separator StringTable.Get(91442). SplitByStrings has FindSeparators record
 * match positions and lengths, then SplitAtSeparators cuts the text at them.
 */
using DBClassLibrary;
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace A
{
	internal class LicenseUtilities
	{
		internal const char BacktickChar = '`';
		internal const char TildeChar = '~';
		internal const string ExclamationMark = "!";
		internal const string TildeExclamation = "~!";
		
		private static readonly string AllowedCharacters = StringTable.Get( 100964 );
		internal static string Base32Alphabet = StringTable.Get( 101096 );
		internal static string ReservedText = StringTable.Get( 27678 );
		internal static string ReservedTextReplacement = StringTable.Get( 101161 );
		
		internal static string NormalizePath( string path )
		{
			char c = Path.DirectorySeparatorChar;
			// Only backslashes are rewritten; where the separator is itself a backslash the text
			// comes back unchanged.
			return path.Replace( '\\', c );
		}

		internal static string WildcardToRegex( string pattern )
		{
			// Each pattern character is regex-escaped except '*' and '?', which become StringTable
			// fragments, and a backslash, which makes the next character literal;
			// StringTable.Get(100861) and StringTable.Get(6413) wrap the result.
			StringBuilder stringBuilder = new StringBuilder( pattern.Length + 8 );
			stringBuilder.Append( StringTable.Get( 100861 ) );
			
			for ( int i = 0; i != pattern.Length; i++ )
			{
				char c = pattern[ i ];
				
				switch ( c )
				{
					default:
					{
						stringBuilder.Append( Regex.Escape( c.ToString() ) );
						break;
					}
					
					case '*':
					{
						stringBuilder.Append( StringTable.Get( 100864 ) );
						break;
					}
					
					case '?':
					{
						stringBuilder.Append( StringTable.Get( 10234 ) );
						break;
					}
					
					case '\\':
					{
						// A trailing lone backslash has nothing to escape and is dropped. Example:
						// a\*b gives escaped a, escaped star, escaped b, so the star matches only
						// itself.
						if ( i < ( pattern.Length - 1 ) )
						{
							c = pattern[ ++i ];
							stringBuilder.Append( Regex.Escape( c.ToString() ) );
						}
						break;
					}
				}
			}
			
			stringBuilder.Append( StringTable.Get( 6413 ) );
			
			return stringBuilder.ToString();
		}

		internal static bool IsNullOrEmpty( string text )
		{
			return ( text == null || text.Length == 0 );
		}

		internal static byte[] CloneBytes( byte[] data )
		{
			if ( data == null )
				return null;

			byte[] copy = new byte[ data.Length ];
			data.CopyTo( copy, 0 );

			return copy;
		}

		internal static bool IsAllZero( byte[] data )
		{
			// Null counts as all zero, and so does an empty array.
			if ( data == null )
				return true;

			foreach ( byte value in data )
			{
				if ( value != 0 )
					return false;
			}

			return true;
		}

		internal static byte[] TrimTrailingZeros( byte[] data )
		{
			if ( data == null )
				return null;

			int index = data.Length - 1;
			for ( ; index >= 0; --index )
			{
				if ( data[ index ] != 0 )
					break;
			}

			// Example: {1,0,2,0,0} becomes {1,0,2}; an empty or all-zero array returns null, not
			// an empty array.
			if ( index == -1 )
				return null;

			byte[] trimmed = new byte[ index + 1 ];
			index = 0;

			for ( ; index < trimmed.Length; ++index )
			{
				trimmed[ index ] = data[ index ];
			}

			return trimmed;
		}

		internal static OF ReadEnumValue( byte[] data )
		{
			uint value = 0u;

			// Up to four bytes are read little-endian, e.g. {0x01,0x02} gives 0x0201 = 513; extra
			// bytes are ignored and a short array leaves the high bytes zero.
			for ( int index = 0; index < 4 && index < data.Length; ++index )
			{
				value |= ( uint ) data[ index ] << 8 * index;
			}

			// The top bit is cleared so the value fits a non-negative int: {FF,FF,FF,FF} gives
			// 0x7FFFFFFF.
			int masked = ( int ) ( value & 2147483647u );

			return ( OF ) masked;
		}

		internal static void StartShellProcess( string path )
		{
			System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo( path, string.Empty );
			// Verb only applies when the shell starts the process, so the path is opened through
			// the shell with StringTable.Get(100869) as the verb.
			processStartInfo.UseShellExecute = true;
			processStartInfo.Verb = StringTable.Get( 100869 );
			processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;

			System.Diagnostics.Process process = System.Diagnostics.Process.Start( processStartInfo );
		}

		internal static bool IsNullOrEmpty( Array array )
		{
			return ( array == null || array.Length == 0 );
		}

		internal static string HashToGuidString( string text )
		{
			return LicenseUtilities.HashToGuidString( text, false );
		}

		internal static string HashToGuidString( string text, bool reverse )
		{
			try
			{
				// Null text gives an empty string, but empty text gives null because ComputeHash
				// returns null for it.
				if ( text == null )
					return string.Empty;

				byte[] hash = LicenseCrypto.ComputeHash( text, 32771u );

				if ( LicenseUtilities.IsNullOrEmpty( ( Array ) hash ) )
				{
					return ( string ) null;
				}
				else
				{
					// Reversal happens before any hash byte is read, so with reverse set hash[0]
					// below is the last byte of the original digest.
					if ( reverse )
						Array.Reverse( ( Array ) hash );

					// The Guid constructor needs exactly 16 bytes, which the MD5 path of
					// ComputeHash supplies.
					Guid guid = new Guid( hash );
					string str = guid.ToString( StringTable.Get( 100878 ) );

					// Each occurrence of StringTable.Get(100881) is prefixed with one digit taken
					// from hash[0] % 9; for hash[0] = 200 the digit is 2. Any exception along the
					// way falls through to an empty string.
					str = str.Replace( StringTable.Get( 100881 ), ( ( int ) hash[ 0 ] % 9 ).ToString() + StringTable.Get( 100881 ) );

					return str;
				}
			}
			catch
			{
			}

			return string.Empty;
		}

		internal static string BuildQueryString( string[] names, string[] values )
		{
			string str = string.Empty;
			StringBuilder stringBuilder = new StringBuilder();

			try
			{
				// Pairs names[i] with values[i]; if values is shorter, or either array is null,
				// the exception is caught and the whole result becomes empty. A null value encodes
				// to null and adds nothing after the name.
				for ( int index = 0; index < names.Length; ++index )
				{
					if ( index > 0 )
						stringBuilder.Append( StringTable.Get( 100884 ) );

					stringBuilder.Append( names[ index ] );
					stringBuilder.Append( StringTable.Get( 100887 ) );
					stringBuilder.Append( LicenseUtilities.UrlEncode( values[ index ] ) );
				}

				str = stringBuilder.ToString();
			}
			catch
			{
				str = string.Empty;
			}

			return str;
		}

		internal static string AppendWithSeparator( string text, string suffix )
		{
			string str = text;

			// The separator is added only when text does not already end with it, so it never
			// doubles.
			if ( str.EndsWith( StringTable.Get( 8659 ) ) )
				str = str + suffix;
			else
				str = str + StringTable.Get( 8659 ) + suffix;

			return str;
		}

		internal static string FilterAllowedCharacters( string text )
		{
			StringBuilder stringBuilder = new StringBuilder( text.Length );

			foreach ( char c in text )
			{
				// Characters missing from AllowedCharacters are dropped, and the kept ones stay in
				// order.
				if ( LicenseUtilities.AllowedCharacters.IndexOf( c ) != -1 )
					stringBuilder.Append( c );
			}

			return stringBuilder.ToString();
		}

		internal static byte[] FromBase32( string text )
		{
			if ( text == null || text.Length == 0 )
				return null;

			try
			{
				// Separators from grouped output are removed first, so grouped and ungrouped text
				// decode alike.
				text = text.Replace( StringTable.Get( 91442 ), string.Empty );
				uint buffer = 0u;
				int bitCount = 0;
				// Each character carries 5 bits, so n characters yield floor(5n/8) bytes; e.g. 8
				// characters give 5 bytes, and leftover bits short of a full byte are discarded.
				byte[] result = new byte[ unchecked( text.Length * 5 ) / 8 ];
				int resultIndex = 0;

				foreach ( char ch in text )
				{
					int value = LicenseUtilities.Base32Alphabet.IndexOf( ch );

					// An unknown character throws, and the catch below turns that into a null
					// result.
					if ( value == -1 )
						throw new ArgumentException( StringTable.Get( 100890 ) );

					// Bits stack least-significant first: each value goes above the bits already
					// held, and a byte is taken from the bottom whenever eight are available.
					buffer |= ( uint ) ( value << bitCount );
					bitCount += 5;

					if ( bitCount >= 8 )
					{
						bitCount -= 8;
						result[ resultIndex++ ] = ( byte ) ( buffer & byte.MaxValue );
						buffer >>= 8;
					}
				}

				return result;
			}
			catch
			{
				return ( byte[] ) null;
			}
		}

		internal static void InvertBytes( byte[] data )
		{
			// Flips every bit in place, e.g. 0x0F becomes 0xF0; applying it twice restores the
			// data.
			for ( int index = 0; index < data.Length; ++index )
				data[ index ] = ( byte ) ~data[ index ];
		}

		[System.Runtime.InteropServices.ComVisible( false )]
		internal static string[] SplitByStrings( string text, string[] separators )
		{
			// With no separators the text is split on whitespace by string.Split.
			if ( separators == null || separators.Length == 0 )
				return text.Split( ( char[] ) null );

			// A text of length n holds at most n separators, so these arrays have room for every
			// match.
			int[] indexes = new int[ text.Length ];
			int[] stringLengths = new int[ text.Length ];

			int count = LicenseUtilities.FindSeparators( text, separators, ref indexes, ref stringLengths );

			if ( count == 0 )
				return new string[] { text };

			// int.MaxValue as maxParts means every found separator is used.
			return LicenseUtilities.SplitAtSeparators( text, indexes, stringLengths, count, int.MaxValue );
		}

		internal static int FindSeparators( string text, string[] separators, ref int[] indexes, ref int[] lengths )
		{
			int found = 0;
			int capacity = indexes.Length;
			// Scans left to right; at each position the first separator in array order that
			// matches wins, and the scan skips past it so matches never overlap. Null or empty
			// separators are ignored. Example: "a,,b" with {","} records positions 1 and 2.
			for ( int position = 0; position < text.Length && found < capacity; ++position )
			{
				for ( int separatorIndex = 0; separatorIndex < separators.Length; ++separatorIndex )
				{
					string str = separators[ separatorIndex ];
					if ( !LicenseUtilities.IsNullOrEmpty( str ) )
					{
						int separatorLength = str.Length;
						// The first-character test is cheap; the ordinal comparison runs only for
						// separators longer than one character that still fit in the remaining
						// text.
						if ( ( int ) text[ position ] == ( int ) str[ 0 ] && separatorLength <= text.Length - position && ( separatorLength == 1 || string.CompareOrdinal( text, position, str, 0, separatorLength ) == 0 ) )
						{
							indexes[ found ] = position;
							lengths[ found ] = separatorLength;
							++found;
							position += separatorLength - 1;
							break;
						}
					}
				}
			}
			return found;
		}

		internal static string[] SplitAtSeparators( string text, int[] indexes, int[] lengths, int count, int maxParts )
		{
			int startIndex = 0;
			int partIndex = 0;
			// maxParts becomes the most separators that may be used, and the array holds one more
			// part than separators used.
			--maxParts;
			int length = count < maxParts ? count : maxParts;
			string[] parts = new string[ length + 1 ];
			for ( int index = 0; index < length && startIndex < text.Length; ++index )
			{
				parts[ partIndex++ ] = text.Substring( startIndex, indexes[ index ] - startIndex );
				// A null lengths array treats every separator as one character long.
				startIndex = indexes[ index ] + ( lengths == null ? 1 : lengths[ index ] );
			}
			// Text after the last used separator becomes the final part. Example: "a,,b" gives
			// "a", "", "b".
			if ( startIndex < text.Length && length >= 0 )
			{
				parts[ partIndex ] = text.Substring( startIndex );
				return parts;
			}
			// When the text ends with a separator the final part is an empty string, e.g. "a,"
			// gives "a" and "".
			if ( partIndex == length )
				parts[ partIndex ] = string.Empty;
			return parts;
		}

		internal static string ToBase32( byte[] data )
		{
			if ( data == null || data.Length == 0 )
				return string.Empty;

			string str = string.Empty;
			int bitOffset = 0;

			// Emits one character per 5 bits, least-significant first, giving ceil(8n/5)
			// characters: 1 byte gives 2, 5 bytes give 8. bitOffset is where the next group starts
			// inside data[index].
			for ( int index = 0; index < data.Length; )
			{
				uint current = ( uint ) data[ index ];
				uint shifted = current >> bitOffset;
				uint low = shifted & 31u;
				uint high = 0u;

				// Above offset 3 the current byte has fewer than 5 bits left, so low bits of the
				// next byte are placed above them. Example: at offset 5 the top 3 bits of
				// data[index] join the low 2 bits of data[index+1] shifted left by 3; past the
				// last byte zeros are used.
				if ( bitOffset - 3 > 0 )
				{
					int next = ( index == data.Length - 1 ? 0 : ( int ) data[ index + 1 ] );
					uint nextBits = ( uint ) next;
					uint masked = nextBits & ( uint ) ( ( 1 << bitOffset - 3 ) - 1 );
					uint moved = masked << 8 - bitOffset;
					high = moved;
				}

				uint value = low + high;

				str += LicenseUtilities.Base32Alphabet[ ( int ) value ];
				bitOffset += 5;

				if ( bitOffset >= 8 )
				{
					++index;
					bitOffset -= 8;
				}
			}

			return str;
		}

		internal static string UrlEncode( string text )
		{
			if ( text == null )
				return null;
			
			// Text is encoded as UTF-8 before escaping.
			return UrlEncode( text, new System.Text.UTF8Encoding() );
		}

		internal static string UrlEncode( string text, Encoding encoding )
		{
			if ( text == null )
				return null;
			
			byte[] @byte = UrlEncodeToBytes( text, encoding );
			
			// Every escaped byte is ASCII, so ASCII decoding gives the escaped text.
			return Encoding.ASCII.GetString( @byte, 0, @byte.Length );
		}

		internal static byte[] UrlEncodeToBytes( string text, Encoding encoding )
		{
			if ( text == null )
				return null;
			
			byte[] bytes = encoding.GetBytes( text );
			
			return UrlEncodeBytes( bytes, 0, bytes.Length, false );
		}
		
		private static byte[] UrlEncodeBytes( byte[] data, int offset, int count, bool alwaysCreateNewArray )
		{
			int spaceCount = 0;
			int unsafeCount = 0;
			
			// A first pass counts bytes needing change so the output can be sized exactly.
			for ( int index = 0; index < count; ++index )
			{
				char ch = ( char ) data[ offset + index ];

				if ( ch == 32 )
					++spaceCount;
				else if ( !LicenseUtilities.IsSafeUrlChar( ch ) )
					++unsafeCount;
			}

			// When nothing needs escaping the input array itself is returned, not a copy.
			if ( !alwaysCreateNewArray && spaceCount == 0 && unsafeCount == 0 )
				return data;

			// Spaces become a single '+' and keep the size, while every other unsafe byte grows
			// from one to three, e.g. 0xC3 becomes %c3 with lowercase hex; any byte of 0x80 or
			// above is unsafe.
			byte[] encoded = new byte[ count + unsafeCount * 2 ];
			int outputIndex = 0;

			for ( int index = 0; index < count; ++index )
			{
				byte value = data[ offset + index ];
				char ch = ( char ) value;

				if ( LicenseUtilities.IsSafeUrlChar( ch ) )
				{
					encoded[ outputIndex++ ] = value;
				}
				else if ( ch == 32 )
				{
					encoded[ outputIndex++ ] = ( byte ) 43;
				}
				else
				{
					encoded[ outputIndex++ ] = ( byte ) 37;					
					encoded[ outputIndex++ ] = ( byte ) LicenseUtilities.ToHexDigit( ( int ) value >> 4 & 15 );
					encoded[ outputIndex++ ] = ( byte ) LicenseUtilities.ToHexDigit( ( int ) value & 15 );
				}
			}

			return encoded;
		}

		internal static char ToHexDigit( int value )
		{
			// Maps 0..9 to '0'..'9' and 10..15 to 'a'..'f'; other inputs are not checked.
			if ( value <= 9 )
				return ( char ) ( value + 48 );
			else
				return ( char ) ( value - 10 + 97 );
		}

		internal static bool IsSafeUrlChar( char ch )
		{
			// ASCII letters, digits and the eight marks below pass unescaped; everything else,
			// space included, is unsafe.
			if ( ( ( int ) ch >= 97 && ( int ) ch <= 122 ) || ( ( int ) ch >= 65 && ( int ) ch <= 90 || ( int ) ch >= 48 && ( int ) ch <= 57 ) )
				return true;

			switch ( ch )
			{
				case '!':
				case '\'':
				case '(':
				case ')':
				case '*':
				case '-':
				case '.':
				case '_':
					return true;

				default:
					return false;
			}
		}

		internal static string ToHexString( byte[] data )
		{
			if ( data != null )
			{
				StringBuilder stringBuilder = new StringBuilder();

				for ( int index = 0; index < data.Length; ++index )
					stringBuilder.Append( data[ index ].ToString( StringTable.Get( 100959 ) ) );

				return stringBuilder.ToString();
			}
			return string.Empty;
		}

		internal static byte[] FromHexString( string text )
		{
			// Reads two characters per byte; an odd trailing character is ignored and a non-hex
			// pair makes byte.Parse throw.
			byte[] result = new byte[ text.Length / 2 ];

			for ( int index = 0; index < result.Length; ++index )
				result[ index ] = byte.Parse( text.Substring( index * 2, 2 ), System.Globalization.NumberStyles.HexNumber );

			return result;
		}

		internal static bool BytesEqual( byte[] first, int firstOffset, byte[] second, int secondOffset, int count )
		{
			try
			{
				// A count of zero returns true; an index outside either array is caught and
				// reported as unequal.
				for ( int index = 0; index < count; ++index )
				{
					if ( first[ firstOffset + index ] != second[ secondOffset + index ] )
						return false;
				}

				return true;
			}
			catch
			{
			}

			return false;
		}

		internal static byte[] Concat( byte[][] parts )
		{
			int totalLength = 0;

			// Parts are copied in order into one array sized by their total length; a null part
			// throws.
			foreach ( byte[] part in parts )
				totalLength += part.Length;

			byte[] result = new byte[ totalLength ];
			int position = 0;

			foreach ( byte[] part in parts )
			{
				part.CopyTo( result, position );
				position += part.Length;
			}

			return result;
		}

		internal static byte[] TakeEvenBytes( byte[] data )
		{
			// Keeps bytes at positions 0, 2, 4 and so on; for an odd length the last byte is left
			// out, e.g. 5 bytes give bytes 0 and 2.
			byte[] result = new byte[ unchecked( data.Length ) / 2 ];

			for ( int index = 0; index < result.Length; ++index )
				result[ index ] = data[ index * 2 ];

			return result;
		}

		internal static string GroupWithSeparator( string text, string separator, int groupSize )
		{
			int startIndex = 0;
			string str = string.Empty;

			// Example: "ABCDEFGHIJ" with "-" and 4 gives "ABCD-EFGH-IJ"; the separator added after
			// the last group is cut off below.
			while ( startIndex < text.Length )
			{
				str = str + text.Substring( startIndex, Math.Min( groupSize, text.Length - startIndex ) ) + separator;
				startIndex += groupSize;
			}

			if ( str.EndsWith( separator ) )
				str = str.Substring( 0, str.Length - separator.Length );

			return str;
		}

		internal static void SplitBytes( byte[] data, out byte[] head, out byte[] tail, int headLength )
		{
			// headLength must lie within data; the head gets the first headLength bytes and the
			// tail the rest.
			head = new byte[ headLength ];
			Array.Copy( ( Array ) data, 0, ( Array ) head, 0, headLength );
			tail = new byte[ unchecked( data.Length - headLength ) ];
			Array.Copy( ( Array ) data, headLength, ( Array ) tail, 0, tail.Length );
		}

		internal static string EscapeReserved( string text )
		{
			// UnescapeReserved restores the text only if it did not already contain
			// ReservedTextReplacement, since every such occurrence is turned into ReservedText.
			if ( text.IndexOf( LicenseUtilities.ReservedText ) != -1 )
				return text.Replace( LicenseUtilities.ReservedText, LicenseUtilities.ReservedTextReplacement );
			
			return text;
		}

		internal static string UnescapeReserved( string text )
		{
			return text.Replace( LicenseUtilities.ReservedTextReplacement, LicenseUtilities.ReservedText );
		}

		internal static void NegateBytes( byte[] data )
		{
			// Same in-place bitwise complement as InvertBytes.
			for ( int index = 0; index < data.Length; ++index )
				data[ index ] = ( byte ) ~data[ index ];
		}
	}
}
