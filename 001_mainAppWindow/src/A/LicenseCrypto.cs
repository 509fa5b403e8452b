/*
 * Hashes data, builds and checks license signatures, and packs bytes into Base64 or grouped Base32
 * text. Signing and checking follow one path: GetKeySize reads a size from the key, a size of 128
 * or less selects a 7-byte digest made from every other MD5 byte, and larger sizes use the full
 * 16-byte MD5. Leading zero bytes of that digest are rewritten the same way before it goes to
 * XG.H, or before it is compared with XG.I's result from the signature. VerifySignature decodes
 * license.C, splits off the trailing signature, and hands the payload to license.WF only when the
 * check passes.
 */
using DBClassLibrary;
using System;
using System.Security.Cryptography;
using System.Text;

namespace A
{
	internal class LicenseCrypto
	{
		/// <summary>
		/// Null or empty text yields null rather than a hash of nothing; otherwise the UTF-8 bytes
		/// of the text are hashed.
		/// </summary>
		internal static byte[] ComputeHash( string text, uint algorithm )
		{
			if ( LicenseUtilities.IsNullOrEmpty( text ) )
				return ( byte[] ) null;

			byte[] bytes = Encoding.UTF8.GetBytes( text );

			return LicenseCrypto.ComputeHash( bytes, algorithm );
		}

		internal static byte[] ComputeHash( byte[] data, uint algorithm )
		{
			byte[][] parts = new byte[][] { data };

			return LicenseCrypto.ComputeHash( parts, algorithm );
		}

		/// <summary>
		/// Algorithm 32772 selects SHA-1 and every other value selects Md5Digest, so 32771 as used
		/// in this class yields 16 bytes. On the SHA-1 path parts must hold at least one array,
		/// because the empty final block is taken from parts[0].
		/// </summary>
		internal static byte[] ComputeHash( byte[][] parts, uint algorithm )
		{
			byte[] hash = null;

			if ( algorithm == 32772u )
			{
				HashAlgorithm hashAlgorithm = ( HashAlgorithm ) SHA1.Create();

				foreach ( byte[] part in parts )
				{
					int processed = hashAlgorithm.TransformBlock( part, 0, part.Length, part, 0 );
				}

				hashAlgorithm.TransformFinalBlock( parts[ 0 ], 0, 0 );
				hash = hashAlgorithm.Hash;
			}
			else
			{
				Md5Digest digest = new Md5Digest();
				hash = new byte[ 16 ];

				foreach ( byte[] part in parts )
				{
					digest.BlockUpdate( part, 0, part.Length );
				}

				digest.DoFinal( hash, 0 );
			}

			return hash;
		}

		internal static bool VerifySignature( TF license, byte[] key )
		{
			int keySize = LicenseCrypto.GetKeySize( key );
			// Example: a key whose int16 at offset 1 is 32 gives size 64, so license.C is read as
			// Base32 and its last 8 bytes are the signature; any other size reads it as Base64.
			byte[] data = keySize == 64 ? LicenseUtilities.FromBase32( license.C ) : Convert.FromBase64String( license.C );
			int payloadLength = data.Length - keySize / 8;
			byte[] payload = new byte[ payloadLength ];
			Buffer.BlockCopy( ( Array ) data, 0, ( Array ) payload, 0, payloadLength );
			byte[] signature = new byte[ data.Length - payloadLength ];
			Buffer.BlockCopy( ( Array ) data, payloadLength, ( Array ) signature, 0, signature.Length );

			bool valid = LicenseCrypto.VerifySignature( payload, signature, key );

			if ( valid ) license.WF( payload );

			return valid;
		}

		internal static bool VerifySignature( byte[] payload, byte[] signature, byte[] key )
		{
			byte[] decrypted = XG.I( signature, key );
			// Keys of size 128 or less are checked against a 7-byte digest; larger keys are
			// checked against all 16 MD5 bytes.
			byte[] hash = LicenseCrypto.GetKeySize( key ) <= 128 ? LicenseCrypto.ComputeShortHash( payload ) : LicenseCrypto.ComputeHash( payload, 32771u );

			for ( int index = 0; index < hash.Length; ++index )
			{
				// Leading zero bytes become their position plus one, stopping at the first nonzero
				// byte, e.g. 00 00 7F becomes 01 02 7F. CreateSignature applies the same step, and
				// the two must stay identical for signatures to verify.
				if ( hash[ index ] != 0 )
					break;

				hash[ index ] = ( byte ) ( index + 1 );
			}

			// Only the first hash.Length bytes of the decrypted value are compared; a shorter
			// result fails through the exception BytesEqual catches.
			return LicenseUtilities.BytesEqual( decrypted, 0, hash, 0, hash.Length );
		}

		internal static byte[] GenerateRandomBytes( int length )
		{
			byte[] bytes = new byte[ length ];

			// GetNonZeroBytes leaves no zero byte in the result.
			new RNGCryptoServiceProvider().GetNonZeroBytes( bytes );

			return bytes;
		}

		internal static int GetKeySize( byte[] key )
		{
			// Reads a 16-bit value at byte offset 1 in BitConverter order and doubles it, so the
			// key needs at least three bytes.
			return (int) BitConverter.ToInt16( key, 1 ) * 2;
		}

		internal static string CombineToBase64( byte[] first, byte[] second )
		{
			byte[] combined = new byte[ unchecked( first.Length + second.Length ) ];
			first.CopyTo( combined, 0 );
			second.CopyTo( combined, first.Length );

			return Convert.ToBase64String( combined );
		}

		internal static string CombineToBase32( byte[] first, byte[] second )
		{
			byte[] combined = new byte[ unchecked( first.Length + second.Length ) ];
			first.CopyTo( combined, 0 );
			second.CopyTo( combined, first.Length );

			string str = LicenseUtilities.ToBase32( combined );

			// Groups of four characters are joined by the same separator that FromBase32 strips,
			// so the text decodes back to first followed by second.
			str = LicenseUtilities.GroupWithSeparator( str, StringTable.Get( 91442 ), 4 );

			return str;
		}

		private static byte[] ComputeShortHash( byte[] data )
		{
			byte[] hash = LicenseCrypto.ComputeHash( data, 32771u );
			byte[] shortHash = new byte[ 7 ];
			int shortIndex = 0;

			// With the 16-byte MD5 the loop takes bytes 0, 2, ..., 12, exactly seven, which fills
			// shortHash.
			for ( int index = 0; index < hash.Length - 2; index += 2 )
			{
				shortHash[ shortIndex ] = hash[ index ];
				++shortIndex;
			}

			return shortHash;
		}

		internal static byte[] CreateSignature( byte[] key, byte[] payload )
		{
			int keySize = LicenseCrypto.GetKeySize( key );
			// The digest is built exactly as VerifySignature builds it, then passed with the key
			// to XG.H.
			byte[] hash = keySize <= 128 ? LicenseCrypto.ComputeShortHash( payload ) : LicenseCrypto.ComputeHash( payload, 32771u );
			
			for ( int index = 0; index < hash.Length; ++index )
			{
				if ( hash[ index ] != 0 )
					break;
				
				hash[ index ] = ( byte ) ( index + 1 );
			}

			byte[] signature = XG.H( hash, key );

			return signature;
		}

		internal static byte[] ConvertKey( byte[] data )
		{
			WG wg = WG.O( data );

			return wg.Q();
		}
	}
}
