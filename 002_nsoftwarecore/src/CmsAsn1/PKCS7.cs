/*
 * Encodes and decodes the ASN.1 structures of CMS/PKCS #7 messages and X.509 certificates. Most
 * classes write their fields into a fresh DerWriter, call _2Pc with their own _t9b, and append the
 * result to the parent writer with _qsA. Most DecodeBody methods read their children in schema
 * order and return the offset reached as soon as a child's _Ztc is still false; they finish with
 * _gCc only when every child is complete. ContentInfo picks the inner decoder from the
 * content-type OID and hands an optional IDatagramSink to the types that accept one, so octet
 * content can stream to the sink instead of piling up in memory. Optional tagged fields are found
 * by peeking one byte with _sub, and the decision is kept in a Checked flag.
 */
using System;
using ipw200__1m;

namespace CmsAsn1
{
	#region IndefiniteOctetStream
	// RFC <http://www.rfc-archive.org/statement/rfc2630.html#page-17>
	// pkcs-7		OBJECT IDENTIFIER ::=
	//				 { iso(1) member-body(2) US(840) rsadsi(113549)
	//				   pkcs(1) 7 }

	// DATA ::= OCTET STRING
	internal class IndefiniteOctetStream : Asn1ValueBase
	{
		/// <summary>
		/// When set, decoded octet bytes are handed to its _ybB instead of being gathered into
		/// _YZb. When null, every chunk is appended to _YZb in memory.
		/// </summary>
		internal IDatagramSink outputStream;

		/// <summary>
		/// Counts the bytes of a primitive value already sent to outputStream across calls when the
		/// body does not fit in one buffer. For example, with _1cc 100 and 60 bytes available, 60
		/// are written and the call returns; a later call writes the remaining 40.
		/// </summary>
		internal int bytesWritten = 0;

		/// <summary>
		/// 4 is the DER OCTET STRING tag number. outputStream stays null, so decoded bytes
		/// accumulate in _YZb.
		/// </summary>
		public IndefiniteOctetStream()
		{
			_t9b = 4;
		}

		/// <summary>
		/// Same tag as the default constructor, but decoded content is routed to sink and
		/// bytesWritten starts at zero.
		/// </summary>
		public IndefiniteOctetStream(IDatagramSink sink)
		{
			_t9b = 4;
			outputStream = sink;
			bytesWritten = 0;
		}

		public override void Encode(DerWriter writer)
		{
			// With nothing in _YZb, writes a bare header using _t9b with the 0x20 constructed bit
			// set (4 | 32 = 36, 0x24), built on a writer that had _VyA(false) called. Otherwise
			// the base class encodes _YZb.
			if (_YZb.Length == 0)
			{
				DerWriter inner = new DerWriter();
				inner._VyA(false);
				inner._2Pc(_t9b | 32);
				writer._qsA(inner._XDB());
			}
			else
			{
				base.Encode(writer);
			}
		}

		/// <summary>
		/// Handles two layouts. When _nKb is true, it walks successive inner chunks with _rE until
		/// _Ztc turns true. Otherwise it reads a body of _1cc bytes, either as nested chunks when
		/// bit 0x20 of _IAB is set, or as one primitive run that a sink may receive over several
		/// calls.
		/// </summary>
		protected internal override int DecodeBody(byte[] data, int offset)
		{
			if (_nKb)
			{
				while (!_Ztc)
				{
					// _3yb is cleared before each _rE call. If _rE does not set it again, _3yb is
					// restored and the offset from before this chunk is returned, so the chunk is
					// read again from its header on a later call.
					_3yb = false;
					// valueStart is the position _rE returns; _1cc is then used as this chunk's
					// byte count for the copy or sink write.
					int valueStart = _rE(data, offset);
					// Forces _nKb back to true after _rE, so the loop and any later call stay in
					// this branch.
					_nKb = true;
					if (_Ztc)
					{
						break;
					}
					if (!_3yb)
					{
						_3yb = true;
						return offset;
					}
					if (_Ztc)
					{
						break;
					}
					// The chunk must have a nonzero _IAB and end strictly before data.Length.
					// Otherwise the offset from before this chunk is returned and nothing is
					// consumed.
					if (_IAB > 0 && valueStart + _1cc < data.Length)
					{
						if (outputStream != null)
						{
							outputStream._ybB(data, valueStart, _1cc);
						}
						else
						{
							// Without a sink, _YZb grows by copying the old bytes and the new
							// chunk into a fresh array. For example, 10 stored bytes plus a 5-byte
							// chunk give a 15-byte array.
							byte[] previous = StringUtil._2FB(_YZb);
							_YZb = new byte[previous.Length + _1cc];
							ArrayCopier._SYc(previous, 0, _YZb, 0, previous.Length);
							ArrayCopier._SYc(data, valueStart, _YZb, previous.Length, _1cc);
						}
						// Skips past the chunk's value; the next pass reads the following header,
						// which may set _Ztc and end the loop.
						offset = valueStart + _1cc;
						// loop and check for eol
					}
					else
					{
						return offset;
					}
				} // while
			}
			else
			{
				// Taken when _3yb is true and the whole body of _1cc bytes starting at offset lies
				// inside data.
				if (_3yb && offset + _1cc <= data.Length)
				{
					// constructed value: collect the inner octet strings until done
					if ((_IAB & 32) == 32)
					{
						// end bounds the nested chunks. For example, offset 10 with _1cc 20 gives
						// end 30. The loop stops on _Ztc, when offset reaches end, or when a chunk
						// header would put its value past end.
						int end = offset + _1cc;
						while (!_Ztc && offset < end)
						{
							_3yb = false;
							int chunkStart = _rE(data, offset);

							if (_Ztc)
							{
								break;
							}
							if (chunkStart > end)
							{
								// we went too far
								break;
							}
							if (!_3yb)
							{
								_3yb = true;
								break;
							}
							// Here a chunk may end exactly at data.Length. A chunk that does not
							// fit stops the loop, and the method still returns end.
							if (_IAB > 0 && chunkStart + _1cc <= data.Length)
							{
								if (outputStream != null)
								{
									outputStream._ybB(data, chunkStart, _1cc);
								}
								else
								{
									byte[] previous = StringUtil._2FB(_YZb);
									_YZb = new byte[previous.Length + _1cc];
									ArrayCopier._SYc(previous, 0, _YZb, 0, previous.Length);
									ArrayCopier._SYc(data, chunkStart, _YZb, previous.Length, _1cc);
								}
								offset = chunkStart + _1cc;
								// loop and check for eol
							}
							else
							{
								break;
							}
						} // while
						// Marks the value complete and returns end no matter where the loop
						// stopped, so any bytes left before end are not read; _gCc is not called
						// on this path.
						_Ztc = true;
						return end;
					}
					// Primitive body: the _1cc bytes at offset go straight to the sink, or replace
					// _YZb with a copy made by StringUtil._ZaB.
					if (outputStream != null)
					{
						outputStream._ybB(data, offset, _1cc);
					}
					else
					{
						_YZb = StringUtil._ZaB(data, offset, _1cc);
					}
					offset += _1cc;
				}
				else if (_3yb && outputStream != null)
				{
					// The body is only partly present and a sink exists, so the method writes what
					// this buffer holds, up to what is still owed. For example, _1cc 100,
					// bytesWritten 60 and 25 bytes left in data give count 25 and bytesWritten 85,
					// then a return to wait for more.
					int count = Math.Min(_1cc - bytesWritten, data.Length - offset);
					outputStream._ybB(data, offset, count);
					offset += count;
					bytesWritten += count;
					if (bytesWritten < _1cc)
					{
						return offset;
					}
				}
				else
				{
					// otherwise, just waiting on new buffer
					return offset;
				}
			} // else
			// Reached only when the body has been fully consumed; _gCc's result becomes the
			// returned offset.
			offset = _gCc(data, offset);
			return offset;

		} //  DecodeBody

	}// IndefiniteOctetStream

	#endregion // IndefiniteOctetStream

	#region ContentInfo
	/// <summary>
	/// Holds a content-type OID and the optional [0] content whose decoder is chosen by that OID.
	/// The sink given to the constructor is passed to EnvelopedData, SignedData,
	/// IndefiniteOctetStream and CompressedData, but not to EncryptedData or OpaqueBlob.
	/// </summary>
	internal class ContentInfo : Asn1Element
	{ /* ContentInfo

	   * RFC 2630
	   * 
	   * ContentInfo ::= SEQUENCE {
	   *			contentType ContentType, -- An OID
	   *			content [0] EXPLICIT ANY DEFINED BY contentType OPTIONAL
	   * }
	   */

		public const int UnrecognizedContentTypeError = 224;

		// member variables

		private IDatagramSink sink;
		internal ObjectIdentifier contentType = new ObjectIdentifier();
		/// <summary>
		/// 160 (0xA0) is the [0] EXPLICIT tag from the schema. DecodeBody calls _wub(false) on it
		/// when no content follows the OID.
		/// </summary>
		internal ExplicitTaggedElement content = new ExplicitTaggedElement(160);

		// constructors

		public ContentInfo()
		{
			_t9b = 48;
		}

		public ContentInfo(IDatagramSink sink)
		{
			this.sink = sink;
			_t9b = 48;
		}

		// overrides

		public override void Encode(DerWriter writer)
		{
			// The OID is written first and the content only when _zlC reports it present; the
			// header from _2Pc is added last around both.
			DerWriter inner = new DerWriter();
			contentType.Encode(inner);
			if (content._zlC())
			{
				content.Encode(inner);
			} // content is optional
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = contentType.Decode(data, offset);
			// Nothing after the OID is looked at until the OID itself has completed; the offset it
			// reached is returned.
			if (!contentType._Ztc)
			{
				return offset;
			}

			// The OID's _hPb plus _1cc. When this already reaches this element's own _1cc, no
			// content can follow. For example, 2 + 9 = 11 against an outer _1cc of 11 marks
			// content absent.
			int consumed = contentType._hPb + contentType._1cc;

			if (_nKb)
			{
				// In the _nKb layout, absence is seen as two zero bytes (the BER end-of-contents
				// marker) right after the OID. Fewer than two bytes left means the call returns
				// and waits.
				if (offset + 1 >= data.Length)
				{
					return offset;
				}
				if (_sub(data, offset) == 0 && _sub(data, offset + 1) == 0)
				{
					content._wub(false);
				}
			}
			else
			{
				if (consumed >= _1cc)
				{
					content._wub(false);
				}
			}

			// The decoder is chosen by exact OID string: enveloped data, signed data, data,
			// compressed data, encrypted data, and 1.3.6.1.5.5.7.12.3 as an OpaqueBlob. Each
			// branch passes a new object to content._Fm; any other OID throws with code 224.
			if (content._zlC())
			{
				if (contentType._kWc.Equals("1.2.840.113549.1.7.3"))
				{
					offset = content._Fm(data, offset, new EnvelopedData(sink));
				}
				else if (contentType._kWc.Equals("1.2.840.113549.1.7.2"))
				{
					offset = content._Fm(data, offset, new SignedData(sink));
				}
				else if (contentType._kWc.Equals("1.2.840.113549.1.7.1"))
				{
					offset = content._Fm(data, offset, new IndefiniteOctetStream(sink));
				}
				else if (contentType._kWc.Equals("1.2.840.113549.1.9.16.1.9"))
				{
					offset = content._Fm(data, offset, new CompressedData(sink));
				}
				else if (contentType._kWc.Equals("1.2.840.113549.1.7.6"))
				{
					offset = content._Fm(data, offset, new EncryptedData());
				}
				else if (contentType._kWc.Equals("1.3.6.1.5.5.7.12.3"))
				{
					offset = content._Fm(data, offset, new OpaqueBlob());
				}
				else
				{
					throw new Asn1ParsingException(UnrecognizedContentTypeError, "Unrecognized Content-Type object identifier " + contentType._kWc);
				}
			}

			if (content._zlC() && !content._Ztc)
			{ // there is content to grab, but we didn't grab it fully
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;
		}

	} // ContentInfo

	#endregion // ContentInfo

	#region CertificateSequence
	/// <summary>
	/// Holds a run of Certificate elements that are written back, in list order, inside one
	/// sequence.
	/// </summary>
	internal class CertificateSequence : Asn1Element
	{
		internal NodeCollection items = new NodeCollection();

		public CertificateSequence()
		{
			_t9b = 48;
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			// we have TLV[],TLV[]...
			while (offset < data.Length)
			{
				Certificate cert = new Certificate();
				offset = cert.Decode(data, offset);
				items.Add(cert);
			} // while

			offset = _gCc(data, offset);
			return offset;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			// Each item is cast to Certificate, so an item of any other type throws
			// InvalidCastException here.
			for (int i = 0; i < items._GLb(); i++)
			{
				((Certificate)items._4pb(i)).Encode(inner);
			}
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

	} // CertificateSequence
	#endregion CertificateSequence

	#region RsaPublicKey
	/// <summary>
	/// Modulus then public exponent, both DerBigInteger. SubjectPublicKeyInfo builds one from the
	/// key bytes when the algorithm OID is RSA.
	/// </summary>
	internal class RsaPublicKey : Asn1Element
	{
		/* RFC 2313, RSAPublicKey
		 * RFC 3447
		 * 
		 * RSAPublicKey ::= SEQUENCE {
		 * 	modulus INTEGER, -- n
		 *	publicExponent INTEGER -- e
		 *}
		 */
		internal DerBigInteger modulus = new DerBigInteger();
		internal DerBigInteger publicExponent = new DerBigInteger();

		public RsaPublicKey()
		{
			_t9b = 48;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			modulus.Encode(inner);
			publicExponent.Encode(inner);
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		/// <summary>
		/// Stops at the first incomplete integer and returns its offset; _gCc is reached only after
		/// both integers are done.
		/// </summary>
		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = modulus.Decode(data, offset);
			if (!modulus._Ztc)
			{
				return offset;
			}
			offset = publicExponent.Decode(data, offset);
			if (!publicExponent._Ztc)
			{
				return offset;
			}
			offset = _gCc(data, offset);
			return offset;
		} // DecodeBody

	} // RsaPublicKey

	#endregion RsaPublicKey

	#region EcAlgorithmIdentifier
	/// <summary>
	/// Despite the name, Encode writes a full EC key structure: an inner part holding the
	/// ecPublicKey OID and curveOid, then publicKeyBytes through _fqc with 3, all under an outer
	/// writer started with _Dj. There is no DecodeBody override here.
	/// </summary>
	internal class EcAlgorithmIdentifier : Asn1Element
	{ /* 
	   * RFC 3279 
	   * EC  pub key */
		internal string curveOid;
		internal byte[] publicKeyBytes;

		public EcAlgorithmIdentifier()
		{
			_t9b = 48;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			inner._Dj();
			// The same ecPublicKey OID that SubjectPublicKeyInfo.DecodeBody matches to keep EC
			// keys as a BitString.
			inner._hWc("1.2.840.10045.2.1");
			inner._hWc(curveOid);
			// inner is appended to outer with _qsA before the key bytes, so the algorithm part
			// comes first.
			DerWriter outer = new DerWriter();
			outer._Dj();
			outer._qsA(inner._XDB());

			outer._fqc(publicKeyBytes, 3);

			writer._qsA(outer._XDB());
		}
	} // EcAlgorithmIdentifier
	#endregion EcAlgorithmIdentifier

	#region SignatureAlgorithmInfo
	/// <summary>
	/// Writes oid and bitStringBytes through a single writer, with no nested DerWriter per field.
	/// </summary>
	internal class SignatureAlgorithmInfo : Asn1Element
	{
		internal string oid;
		internal byte[] bitStringBytes;

		public SignatureAlgorithmInfo()
		{
			_t9b = 48;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			// The call order is _O2A twice, the OID, _VNC, the bit string through _fqc with 3,
			// then _VNC again. The whole block then goes to writer with _qsA.
			inner._O2A();
			inner._O2A();
			inner._hWc(oid);
			inner._VNC();
			inner._fqc(bitStringBytes, 3);
			inner._VNC();
			writer._qsA(inner._XDB());
		}

	} // SignatureAlgorithmInfo

	#endregion SignatureAlgorithmInfo

	#region Validity
	/// <summary>
	/// notBefore then notAfter, both Time values, in one sequence; TbsCertificate decodes it
	/// between issuer and subject.
	/// </summary>
	internal class Validity : Asn1Element
	{
		internal Time notBefore = new Time();
		internal Time notAfter = new Time();

		public Validity()
		{
			_t9b = 48;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			notBefore.Encode(inner);
			notAfter.Encode(inner);
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			// notAfter is attempted only after notBefore completes, which keeps offset pointing at
			// the right field on a repeat call.
			offset = notBefore.Decode(data, offset);
			if (!notBefore._Ztc)
			{
				return offset;
			}

			offset = notAfter.Decode(data, offset);
			if (!notAfter._Ztc)
			{
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;

		} // DecodeBody
	} // Validity

	#endregion // Validity

	#region SubjectPublicKeyInfo
	/// <summary>
	/// After the algorithm and the bit string decode, DecodeBody parses the key bytes again into
	/// publicKey according to the algorithm OID: RSA becomes RsaPublicKey, DSA becomes
	/// DerBigInteger, and EC, Ed25519 and Ed448 are kept as a BitString.
	/// </summary>
	internal class SubjectPublicKeyInfo : Asn1Element
	{ /*
	   * RFC 2459, 791
	   * 
	   * SubjectPublicKeyInfo  ::=  SEQUENCE  {
       * 	algorithm 			AlgorithmIdentifier,
       * 	subjectPublicKey    BIT STRING  }
	   */
		public const int UnrecognizedPublicKeyFormatError = 225;

		// members
		internal Asn1Element publicKey;
		internal AlgorithmIdentifier algorithm = new AlgorithmIdentifier();
		internal BitString publicKeyBits = new BitString();

		// methods
		public SubjectPublicKeyInfo()
		{
			_t9b = 48;
		}

		/// <summary>
		/// Only algorithm and publicKeyBits are written; publicKey is filled only by DecodeBody and
		/// is not encoded.
		/// </summary>
		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			algorithm.Encode(inner);
			publicKeyBits.Encode(inner);
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = algorithm.Decode(data, offset);
			if (!algorithm._Ztc)
			{
				return offset;
			}

			offset = publicKeyBits.Decode(data, offset);
			if (!publicKeyBits._Ztc)
			{
				return offset;
			}

			// parse the extracted bit string into something more friendly
			byte[] bits = publicKeyBits._YZb;
			// The first byte of a DER BIT STRING value counts unused bits, and only 0 is accepted
			// before that byte is stripped. An empty value throws IndexOutOfRangeException here.
			if (bits[0] != 0)
			{
				throw new Asn1ParsingException(UnrecognizedPublicKeyFormatError, "Unrecognized public key format.");
			}

			// keyBytes is the bit string minus its leading byte. For example, a 271-byte value
			// yields 270 key bytes.
			byte[] keyBytes = new byte[bits.Length - 1];
			ArrayCopier._SYc(bits, 1, keyBytes, 0, keyBytes.Length);

			if (algorithm._1CC._kWc.Equals("1.2.840.113549.1.1.1")) //pkcs1
			{ // RSA
				publicKey = new RsaPublicKey();
				// keyBytes is a standalone array holding the whole key, so the nested decode
				// starts at index 0.
				publicKey.Decode(keyBytes, 0);
			}
			else if (algorithm._1CC._kWc.Equals("1.2.840.10040.4.1"))
			{	// DSA, use Dss/X942
				// dsa public keys are encoded directly in the type
				publicKey = new DerBigInteger();
				publicKey.Decode(keyBytes, 0);
			}
			else if (algorithm._1CC._kWc.Equals("1.2.840.10045.2.1")) //ecPublicKey
			{ // X942 ECDSA
				// EC keys are not parsed further; the raw bytes are wrapped in a BitString.
				publicKey = new BitString(keyBytes);
			}
			else if (algorithm._1CC._kWc.Equals("1.3.101.112") || algorithm._1CC._kWc.Equals("1.3.101.113"))
			{ // ED25519 & ED448 (RFC 5958/8410)
				publicKey = new BitString(keyBytes);
			}
			else
			{
				// Any algorithm OID not matched above throws with code 225, with the OID in the
				// message.
				throw new Asn1ParsingException(UnrecognizedPublicKeyFormatError, "Unrecognized public key format (algorithm: " + algorithm._1CC._kWc + ").");
			}

			offset = _gCc(data, offset);
			return offset;
		} // DecodeBody 

	} // SubjectPublicKeyInfo
	#endregion // SubjectPublicKeyInfo

	#region TbsCertificate
	/// <summary>
	/// Decodes the to-be-signed certificate fields in schema order. The [0] version is read only
	/// when the next byte is 160. The optional fields tagged 161, 162 and 163 are each detected
	/// once by peeking, and the result is stored in a Checked flag so a repeat call does not detect
	/// again.
	/// </summary>
	internal class TbsCertificate : Asn1Element
	{
		/* RFC <http://www.faqs.org/rfcs/rfc3442.html>
		 * 
		 * CertificateInfo ::= SEQUENCE {
		 * 	version [0] EXPLICIT INTEGER DEFAULT v3,
		 * 	serialNumber INTEGER,
		 * 	signature Algorithm Identifier,
		 * 	issuer Name,
		 * 	validity Validity,
		 * 	subject Name,
		 * 	subjectPublicKeyInfo SubjectPublicKeyInfo,
		 * 	issuerUniqueid [1] IMPLICIT BIT STRING OPTIONAL,
		 * -- IF present should be version 2 or 3
		 * 	subjectUniqueID [2] IMPLICIT BIT STRING OPTIONAL,
		 * -- if present must be version 2 or 3
		 * 	extensions [3] EXPLICIT Extensions OPTIONAL
		 * -- IF present, version 3 MUST be specified
		 * }
		 */

		// member fields
		private bool issuerUniqueIdChecked = false;
		/// <summary>
		/// The Checked flags record that the matching Detect method has already looked at its byte;
		/// DecodeBody calls Detect only while the flag is false.
		/// </summary>
		private bool subjectUniqueIdChecked = false;
		private bool extensionsChecked = false;

		/// <summary>
		/// [0] EXPLICIT wrapper around the version. The constructor sets its inner element to a
		/// DerSmallInteger.
		/// </summary>
		internal ExplicitTaggedElement version = new ExplicitTaggedElement(160);
		internal VersionNumber serialNumber = new VersionNumber();
		internal AlgorithmIdentifier signature = new AlgorithmIdentifier();
		internal ElementSequence issuer = new ElementSequence();
		internal Validity validity = new Validity();
		internal ElementSequence subject = new ElementSequence();
		internal SubjectPublicKeyInfo subjectPublicKeyInfo = new SubjectPublicKeyInfo();

		internal OptionalTaggedElement issuerUniqueId = new OptionalTaggedElement();
		internal OptionalTaggedElement subjectUniqueId = new OptionalTaggedElement();
		internal OptionalTaggedElement extensions = new OptionalTaggedElement();

		// constructor
		public TbsCertificate()
		{
			_t9b = 48;
			// 161, 162 and 163 (0xA1 to 0xA3) are the [1], [2] and [3] tags from the schema. All
			// three start absent and only a matching peeked byte turns them on.
			issuerUniqueId._Jfc(161);
			subjectUniqueId._Jfc(162);
			extensions._Jfc(163);
			// optional values
			issuerUniqueId._wub(false);
			subjectUniqueId._wub(false);
			extensions._wub(false);
			// default values
			version._GlB = new DerSmallInteger();
		} // TbsCertificate

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			// default value
			if (version._mgA)
			{
				version.Encode(inner);
			}
			serialNumber.Encode(inner);
			signature.Encode(inner);
			issuer.Encode(inner);
			validity.Encode(inner);
			subject.Encode(inner);
			subjectPublicKeyInfo.Encode(inner);

			// The same _Jfc values as in the constructor are applied again right before each
			// optional field is encoded.
			if (issuerUniqueId._zlC())
			{
				issuerUniqueId._Jfc(161);
				issuerUniqueId.Encode(inner);
			}
			if (subjectUniqueId._zlC())
			{
				subjectUniqueId._Jfc(162);
				subjectUniqueId.Encode(inner);
			}
			if (extensions._zlC())
			{
				extensions._Jfc(163);
				extensions.Encode(inner);
			}

			// The SEQUENCE header is closed only after the optional fields are added, so they
			// stay inside the TBS sequence.
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());

		} // Encode

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			// An empty remainder returns at once, so the version peek never reads past data.
			if (offset >= data.Length)
			{
				return offset;
			}

			// default value
			if (_sub(data, offset) == 160)
			{
				// 160 (0xA0) starts the [0] version wrapper; the peek itself consumes nothing.
				offset = version.Decode(data, offset);
			}
			// 'no else' default value is 1. but this is a write-only field, so it doesn't matter.
			else if (!version._Ztc)
			{
				// version is marked absent only if it has not completed; a version finished on an
				// earlier call keeps its state.
				version._wub(false);
			} // defaults to 1

			// From here on, each field must complete before the next is tried; an incomplete one
			// ends the call with the offset it reached.
			offset = serialNumber.Decode(data, offset);
			if (!serialNumber._Ztc)
			{
				return offset;
			}

			offset = signature.Decode(data, offset);
			if (!signature._Ztc)
			{
				return offset;
			}
			offset = issuer.Decode(data, offset);
			if (!issuer._Ztc)
			{
				return offset;
			}
			offset = validity.Decode(data, offset);
			if (!validity._Ztc)
			{
				return offset;
			}
			offset = subject.Decode(data, offset);
			if (!subject._Ztc)
			{
				return offset;
			}
			offset = subjectPublicKeyInfo.Decode(data, offset);
			if (!subjectPublicKeyInfo._Ztc)
			{
				return offset;
			}

			// optional that we must determine
			if (!issuerUniqueIdChecked)
			{
				// At the end of data the peek is skipped and the call returns, leaving
				// issuerUniqueIdChecked false so detection happens on a later call.
				if (offset >= data.Length)
				{
					return offset;
				}
				DetectIssuerUniqueId(data, offset);
			}

			// Decoded only when detection saw 161; otherwise offset stays where it is for the
			// subject ID check.
			if (issuerUniqueId._zlC())
			{
				offset = issuerUniqueId.Decode(data, offset);
			}

			// optional that we must determine
			if (!subjectUniqueIdChecked)
			{
				if (offset >= data.Length)
				{
					return offset;
				}
				DetectSubjectUniqueId(data, offset);
			}

			if (subjectUniqueId._zlC())
			{
				offset = subjectUniqueId.Decode(data, offset);
			}

			// optional that we must determine
			if (!extensionsChecked)
			{
				if (offset >= data.Length)
				{
					return offset;
				}
				DetectExtensions(data, offset);
			}

			if (extensions._zlC())
			{
				offset = extensions.Decode(data, offset);
			}

			offset = _gCc(data, offset);
			return offset;
		} // DecodeBody

		// methods
		private void DetectIssuerUniqueId(byte[] data, int offset)
		{
			// A non-matching byte leaves the field at the constructor's absent state. The flag is
			// set either way, so this byte is never examined twice.
			if (_sub(data, offset) == 161)
			{
				issuerUniqueId._wub(true);
			}
			issuerUniqueIdChecked = true;
		} // DetectIssuerUniqueId

		private void DetectSubjectUniqueId(byte[] data, int offset)
		{
			// Same rule as the issuer ID, with 162 (0xA2).
			if (_sub(data, offset) == 162)
			{
				subjectUniqueId._wub(true);
			}
			subjectUniqueIdChecked = true;
		} // DetectSubjectUniqueId

		private void DetectExtensions(byte[] data, int offset)
		{
			// Same rule with 163 (0xA3), the [3] EXPLICIT extensions wrapper.
			if (_sub(data, offset) == 163)
			{
				extensions._wub(true);
			}
			extensionsChecked = true;
		} // DetectExtensions

	} // TbsCertificate

	#endregion // TbsCertificate

	#region Certificate

	/// <summary>
	/// Holds tbsCertificate, signatureAlgorithm and signatureValue in one sequence. When
	/// rawEncoding is non-null, Encode writes it through _FF and ignores the fields, so edits to
	/// the fields do not reach the output while it is set.
	/// </summary>
	internal class Certificate : Asn1Element
	{
		/* RFC 2630, 3852
		* 
		* Certificate ::= CertificateInfo ::= SEQUENCE {
		*	CertificateInfo,
		*	signatureAlgorithm AlgorithmIdentifier,
		*	signature BIT STRING }
	   */
		internal byte[] rawEncoding = null;

		internal TbsCertificate tbsCertificate = new TbsCertificate();
		internal AlgorithmIdentifier signatureAlgorithm = new AlgorithmIdentifier();
		internal BitString signatureValue = new BitString();

		public Certificate()
		{
			_t9b = 48;
		}

		public override void Encode(DerWriter writer)
		{
			if (rawEncoding != null)
			{
				writer._FF(rawEncoding);
				return;
			}

			DerWriter inner = new DerWriter();
			tbsCertificate.Encode(inner);
			signatureAlgorithm.Encode(inner);
			signatureValue.Encode(inner);

			inner._2Pc(_t9b);

			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			// Each of the three parts must complete before the next is read; an incomplete part
			// returns its offset.
			offset = tbsCertificate.Decode(data, offset);
			if (!tbsCertificate._Ztc)
			{
				return offset;
			}

			offset = signatureAlgorithm.Decode(data, offset);
			if (!signatureAlgorithm._Ztc)
			{
				return offset;
			}

			offset = signatureValue.Decode(data, offset);
			if (!signatureValue._Ztc)
			{
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;
		}

	} // Certificate
	#endregion  // Certificate

	#region NullParamsIdentifier
	/// <summary>
	/// Adds nothing to AlgorithmIdentifier; ExtendedCertificate uses it as the type of its
	/// signature algorithm.
	/// </summary>
	internal class NullParamsIdentifier : AlgorithmIdentifier
	{
		public NullParamsIdentifier()
		{ }
	} // NullParamsIdentifier
	#endregion // NullParamsIdentifier

	#region Mgf1AlgorithmIdentifier
	/// <summary>
	/// Preset to the MGF1 OID (1.2.840.113549.1.1.8) with a SHA-1 hash whose own parameters are
	/// marked absent.
	/// </summary>
	internal class Mgf1AlgorithmIdentifier : AlgorithmIdentifier
	{
		internal DigestAlgorithm hashAlgorithm = new DigestAlgorithm();

		public Mgf1AlgorithmIdentifier()
		{
			_1CC._kWc = "1.2.840.113549.1.1.8";
			// _9KB and hashAlgorithm refer to the same object, so setting hashAlgorithm._1CC._kWc
			// later, as PssParameters does with maskHashOid, also changes the object held in _9KB.
			_9KB = hashAlgorithm;
			hashAlgorithm._9KB._wub(false);
			hashAlgorithm._1CC._kWc = "1.3.14.3.2.26";
		}
	} // Mgf1AlgorithmIdentifier
	#endregion // Mgf1AlgorithmIdentifier

	#region PssParameters
	/// <summary>
	/// RSASSA-PSS parameters: hash [0], mask generation [1], salt length [2] and trailer [3]. The
	/// defaults are SHA-1, MGF1 with SHA-1, salt 20 and trailer 1.
	/// </summary>
	internal class PssParameters : Asn1Element
	{
		internal DigestAlgorithm hashAlgorithm = new DigestAlgorithm();
		internal Mgf1AlgorithmIdentifier maskGenAlgorithm = new Mgf1AlgorithmIdentifier();
		internal IntegerParameter saltLength = new IntegerParameter();
		internal IntegerParameter trailerField = new IntegerParameter();

		public PssParameters()
		{
			hashAlgorithm._1CC._kWc = "1.3.14.3.2.26";
			hashAlgorithm._9KB._wub(false);
			saltLength._ZIB = 20;
			trailerField._ZIB = 1;
			_t9b = 48;
		}

		/// <summary>
		/// A negative saltSize means the salt is derived from the hash: the value
		/// KeyLengthProvider._Irb returns for AlgorithmNameMapper._VL(hashOid), divided by 8. For
		/// example, a result of 256 gives a salt length of 32.
		/// </summary>
		public PssParameters(string hashOid, string maskHashOid, int saltSize)
		{
			// Repeats the default setup before overriding it, so the fields start from the same
			// state as the parameterless constructor.
			hashAlgorithm._1CC._kWc = "1.3.14.3.2.26";
			hashAlgorithm._9KB._wub(false);
			saltLength._ZIB = 20;
			trailerField._ZIB = 1;
			_t9b = 48;

			hashAlgorithm._1CC._kWc = hashOid;
			maskGenAlgorithm.hashAlgorithm._1CC._kWc = maskHashOid;

			if (saltSize < 0)
			{
				saltSize = KeyLengthProvider._Irb(AlgorithmNameMapper._VL(hashOid)) / 8;
			}

			saltLength._ZIB = saltSize;
		} // PssParameters

		// overrides

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			// Each field is optional and read only if the next byte equals its tag, from 160 to
			// 163 in order. The wrapper's _YZb is parsed into the matching field with _qlc; any
			// field that is missing keeps its constructor default.
			if (_sub(data, offset) == 160)
			{
				Asn1Element hashElement = new Asn1Element();
				hashElement._Jfc(160);
				offset = hashElement.Decode(data, offset);
				hashAlgorithm._qlc(hashElement._YZb);
			}

			if (_sub(data, offset) == 161)
			{
				Asn1Element maskElement = new Asn1Element();
				maskElement._Jfc(161);
				offset = maskElement.Decode(data, offset);
				maskGenAlgorithm._qlc(maskElement._YZb);
			}
			if (_sub(data, offset) == 162)
			{
				Asn1Element saltElement = new Asn1Element();
				saltElement._Jfc(162);
				offset = saltElement.Decode(data, offset);
				saltLength._qlc(saltElement._YZb);
			}
			if (_sub(data, offset) == 163)
			{
				Asn1Element trailerElement = new Asn1Element();
				trailerElement._Jfc(163);
				offset = trailerElement.Decode(data, offset);
				trailerField._qlc(trailerElement._YZb);
			}

			// Set directly, so the sequence counts as complete after one call; _gCc, which the
			// other DecodeBody methods end with, is not called.
			_Ztc = true;
			return offset;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			DerWriter hashWriter;
			// The hash is left out when it is SHA-1, the constructor default, so a decoder without
			// [0] falls back to the same value.
			if (hashAlgorithm != null && !hashAlgorithm._1CC._kWc.Equals("1.3.14.3.2.26"))
			{ // not SHA1
				hashWriter = new DerWriter();
				hashAlgorithm.Encode(hashWriter);
				hashWriter._2Pc(160);
				inner._qsA(hashWriter._XDB());
			}
			// MGF1 is written only when its inner hash is not SHA-1, which again matches the
			// default.
			if (maskGenAlgorithm != null && maskGenAlgorithm.hashAlgorithm != null && !maskGenAlgorithm.hashAlgorithm._1CC._kWc.Equals("1.3.14.3.2.26"))
			{// not SHA1
				DerWriter maskWriter = new DerWriter();
				maskGenAlgorithm.Encode(maskWriter);
				maskWriter._2Pc(161);
				inner._qsA(maskWriter._XDB());
			}
			// Salt length and trailer are always written, even when they hold the defaults 20 and
			// 1.
			DerWriter saltWriter = new DerWriter();
			saltLength.Encode(saltWriter);
			saltWriter._2Pc(162);
			inner._qsA(saltWriter._XDB());

			DerWriter trailerWriter = new DerWriter();
			trailerField.Encode(trailerWriter);
			trailerWriter._2Pc(163);
			inner._qsA(trailerWriter._XDB());

			inner._2Pc(_t9b);

			writer._qsA(inner._XDB());

		} // Encode

	} // PssParameters
	#endregion // PssParameters

	#region ExtendedCertificateInfo
	/// <summary>
	/// Holds version, certificate and attributes in that order. attributes is an
	/// OptionalTaggedElement, but it is decoded and encoded unconditionally here.
	/// </summary>
	internal class ExtendedCertificateInfo : Asn1Element
	{ /*
	   * RFC <http://www.faqs.org/rfcs/rfc3546.html>
	   * RFC <http://www.faqs.org/rfcs/rfc3442.html>
	   
	   * ExtendedCertificate ::= SEQUENCE {  
       * 	extendedCertificateInfo ExtendedCertificateInfo,
       * 	signatureAlgorithm SignatureAlgorithmIdentifier,  
       * 	signature Signature }
	   * 
	   * ExtendedCertificateInfo ::= SEQUENCE {  
       *   version Version, 
       *   certificate Certificate, 
       *   attributes UnauthAttributes 
       *   }
	   * UnauthAttributes ::= SET 
       *	OF Attribute
	   *
	   * Version ::= INTEGER
	   */
		internal DerSmallInteger version = new DerSmallInteger();
		internal Certificate certificate = new Certificate();
		internal OptionalTaggedElement attributes = new OptionalTaggedElement();

		public ExtendedCertificateInfo()
		{
			_t9b = 48;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			version.Encode(inner);
			certificate.Encode(inner);
			attributes.Encode(inner);
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = version.Decode(data, offset);
			if (!version._Ztc)
			{
				return offset;
			}

			offset = certificate.Decode(data, offset);
			if (!certificate._Ztc)
			{
				return offset;
			}

			// attributes is read only after the certificate completes; its own _Ztc gates the
			// final _gCc.
			offset = attributes.Decode(data, offset);
			if (!attributes._Ztc)
			{
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;
		} // DecodeBody
	} // ExtendedCertificateInfo
	#endregion // ExtendedCertificateInfo

	#region ExtendedCertificate
	/// <summary>
	/// The signed wrapper around ExtendedCertificateInfo. It decodes info, the NullParamsIdentifier
	/// algorithm and the signature BitString, stopping at the first incomplete one.
	/// </summary>
	internal class ExtendedCertificate : Asn1Element
	{
		/* RFC <http://www.faqs.org/rfcs/rfc3852.html>
		*
		* ExtendedCertificate ::= SEQUENCE {
		*	extendedCertificateInfo ExtendedCertificateInfo,
		*	signatureAlgorithm SignatureAlgorithmIdentifier,
		*	signature Signature }
		*/
		internal ExtendedCertificateInfo info = new ExtendedCertificateInfo();
		internal NullParamsIdentifier algorithm = new NullParamsIdentifier();
		internal BitString signature = new BitString();

		public ExtendedCertificate()
		{
			_t9b = 48;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			info.Encode(inner);
			algorithm.Encode(inner);
			signature.Encode(inner);
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = info.Decode(data, offset);
			if (!info._Ztc)
			{
				return offset;
			}

			offset = algorithm.Decode(data, offset);
			if (!algorithm._Ztc)
			{
				return offset;
			}

			offset = signature.Decode(data, offset);
			if (!signature._Ztc)
			{
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;
		} // DecodeBody
	} // ExtendedCertificate
	#endregion // ExtendedCertificate

	#region ExtendedCertificateOrCertificate
	
	/// <summary>
	/// A CHOICE resolved by peeking the first byte: 160 selects ExtendedCertificate, 48 selects
	/// Certificate, and anything else throws code 222. It overrides Decode itself and mirrors the
	/// chosen child's _hPb, _1cc and _Ztc. Every byte range it passes over goes to recordedBytes.
	/// </summary>
	internal class ExtendedCertificateOrCertificate : Asn1Choice
	{ /* 
	   * ExtendedCertificateOrCertificate */
		public const int ChoiceErrorCode = 226;

		internal Certificate certificate = null;
		internal ExtendedCertificate extendedCertificate = null;
		/// <summary>
		/// Set once the first byte has picked a branch; later calls skip detection and continue
		/// with the same child.
		/// </summary>
		private bool choiceDetected = false;
		/// <summary>
		/// Gathers input through _e7b(data, start, offset) after each Decode call, so GetEncoded
		/// can return the bytes as they arrived.
		/// </summary>
		internal ByteRecorder recordedBytes = new ByteRecorder(0);

		public ExtendedCertificateOrCertificate() { }

		public override void Encode(DerWriter writer)
		{
			// Throws code 226 when neither branch is set; if both are set, certificate is written.
			if (certificate == null && extendedCertificate == null)
			{
				throw new Asn1ParsingException(ChoiceErrorCode, "None of the choices were specified in ExtendedCertificateOrCertificate.");
			}
			if (certificate != null)
			{
				certificate.Encode(writer);
			}
			else if (extendedCertificate != null)
			{
				extendedCertificate.Encode(writer);
			}
		}

		public override int Decode(byte[] data, int offset)
		{
			// A completed choice returns offset unchanged, so extra calls consume nothing.
			if (_Ztc)
			{
				return offset;
			}
			int start = offset;

			// if we have children, and they're valid, destroy them
			if (certificate != null && certificate._Ztc)
			{
				certificate = null;
			}
			if (extendedCertificate != null && extendedCertificate._Ztc)
			{
				extendedCertificate = null;
			}

			if (!choiceDetected)
			{ // first time
				// With no byte to peek, an empty range (start equals offset) is recorded and the
				// call returns to wait.
				if (offset >= data.Length)
				{
					recordedBytes._e7b(data, start, offset);
					return offset;
				}
				// [0] = EC
				if (_sub(data, offset) == 160)
				{
					// 160 (0xA0) is the [0] IMPLICIT tag the set schema gives ExtendedCertificate;
					// 48 (0x30) is a plain SEQUENCE, meaning an X.509 certificate.
					extendedCertificate = new ExtendedCertificate();
					choiceDetected = true;
				}
				// 30 = Cert
				else if (_sub(data, offset) == 48)
				{
					certificate = new Certificate();
					choiceDetected = true;
				}
				else
				{
					throw new Asn1ParsingException(222, "Unrecognized ASN type found in ExtendedCertificateOrCertificate.");
				}
			}

			if (extendedCertificate != null)
			{
				offset = extendedCertificate.Decode(data, offset);
				// Copies the child's _hPb, _1cc and _Ztc, so callers that inspect the choice see
				// the chosen element's values.
				_hPb = extendedCertificate._hPb;
				_1cc = extendedCertificate._1cc;
				_Ztc = extendedCertificate._Ztc;
			}
			else if (certificate != null)
			{
				offset = certificate.Decode(data, offset);
				_hPb = certificate._hPb;
				_1cc = certificate._1cc;
				_Ztc = certificate._Ztc;
			}

			// Runs on partial calls too, so the recorded bytes grow with each call until the
			// choice completes.
			recordedBytes._e7b(data, start, offset);

			return offset;
		}

		public byte[] GetEncoded()
		{
			// Returns the recorded input only after a complete decode that recorded something;
			// otherwise it falls back to _Wfb.
			if (_Ztc && recordedBytes._1IA() > 0)
			{
				return recordedBytes._kYA(); // original TLV
			}
			return _Wfb();
		}
	} // ExtendedCertificateOrCertificate
	#endregion // ExtendedCertificateOrCertificate

	#region ExtendedCertificatesAndCertificatesSet
	/// <summary>
	/// SET OF the choice above; CreateElement returns a new ExtendedCertificateOrCertificate for
	/// each decoded member.
	/// </summary>
	internal class ExtendedCertificatesAndCertificatesSet : Asn1SetBase
	{ /*
	   * RFC <http://www.faqs.org/rfcs/rfc3442.html>
	   * 
	   * ExtendedCertificatesAndCertificates ::= SET OF ExtendedCertificateOrCertificate
	   * ExtendedCertificateOrCertificate ::= CHOICE {
	   *	certificate Certificate, -- X.509
	   *	extendedCertificate [0] IMPLICIT ExtendedCertificate }
	   */

		public ExtendedCertificatesAndCertificatesSet()
		{
			// 49 (0x31) is the DER SET tag; SignedData changes it to 160 for its [0] IMPLICIT
			// certificates field.
			_t9b = 49;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			for (int i = 0; i < _8QC._GLb(); i++)
			{
				// A member that is not an Asn1Element throws code 222 before any cast is tried.
				if (!(_8QC._4pb(i) is Asn1Element))
				{
					throw new Asn1ParsingException(222, "Type validation error in ExtendedCertificatesAndCertificates.");
				}
				((ExtendedCertificateOrCertificate)_8QC._4pb(i)).Encode(inner);
			}
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override Asn1Element CreateElement()
		{
			return new ExtendedCertificateOrCertificate();
		}
	} // ExtendedCertificatesAndCertificatesSet

	#endregion // ExtendedCertificatesAndCertificatesSet

	#region DigestAlgorithm
	/// <summary>
	/// A separate AlgorithmIdentifier type that DigestAlgorithmSet.Encode checks its members
	/// against.
	/// </summary>
	internal class DigestAlgorithm : AlgorithmIdentifier
	{ /* 
	   * DigestAlgorithmIdentifier */

		public DigestAlgorithm() { }
	} // DigestAlgorithm

	#endregion // DigestAlgorithm

	#region DigestAlgorithmSet
	/// <summary>
	/// Every member must be a DigestAlgorithm or Encode throws code 222; CreateElement supplies
	/// DigestAlgorithm objects for decoded members.
	/// </summary>
	internal class DigestAlgorithmSet : Asn1SetBase
	{ /*
	   * RFC 2313, 2630, 3447, 3852
	   * DigestAlgorithmIdentifiers ::= SET OF DigestAlgorithmIdentifier 
	   * DigestAlgorithmIdentifier -> AlgorithmIdentifier ( a sequence )
	   */

		public DigestAlgorithmSet()
		{
			_t9b = 49;
				// SET OF
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			for (int i = 0; i < _8QC._GLb(); i++)
			{
				if (!(_8QC._4pb(i) is DigestAlgorithm))
				{
					throw new Asn1ParsingException(222, "Type validation error in DigestAlgorithmIdentifiers.");
				}
				((DigestAlgorithm)_8QC._4pb(i)).Encode(inner);
			}
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override Asn1Element CreateElement()
		{
			return new DigestAlgorithm();
		}

	} // DigestAlgorithmSet
	#endregion // DigestAlgorithmSet

	#region RawAnyValue
	/// <summary>
	/// Adds nothing to Asn1ValueBase; SignerInfo keeps the signature bytes in it.
	/// </summary>
	internal class RawAnyValue : Asn1ValueBase
	{
		public RawAnyValue() { }
	} // RawAnyValue
	#endregion RawAnyValue

	#region SignerInfo
	/// <summary>
	/// Decodes version, then the signer identifier chosen by that version: 1 means issuer and
	/// serial number, 3 means subject key identifier, and any other value throws 446. Then come the
	/// digest algorithm, optional signed attributes [0], the signature algorithm, the signature,
	/// and optional unsigned attributes [1].
	/// </summary>
	internal class SignerInfo : Asn1Element
	{ /*
	   *	SignerInfo ::= SEQUENCE {
	   * 		version CMSVersion,
	   * 		sid SignerIdentifier,
	   * 		digestAlgorithm DigestAlgorithmIdentifier,
	   * 		signedAttrs [0] IMPLICIT SignedAttributes OPTIONAL,
	   * 		signatureAlgorithm SignatureAlgorithmIdentifier,
	   * 		signature SignatureValue,
	   * 		unsignedAttrs [1] IMPLICIT UnsignedAttributes OPTIONAL }
	   *
	   * 		CMSVersion ::= INTEGER
	   * 		SignerIdentifier ::= CHOICE {
	   * 		issuerAndSerialNumber IssuerAndSerialNumber,
	   * 		subjectKeyIdentifier [0] SubjectKeyIdentifier }
	   * 		
	   * 	    SignedAttributes ::= SET SIZE (1..MAX) OF Attribute
	   * 	    UnsignedAttributes ::= SET SIZE (1..MAX) OF Attribute
	   * 	    SignatureValue ::= OCTET STRING
	   * RFC 5652
	   */
		private bool signedAttributesChecked;
		/// <summary>
		/// Like signedAttributesChecked, records that the detection peek has already run, so a
		/// repeat call reuses its result.
		/// </summary>
		private bool unsignedAttributesChecked;

		internal DerSmallInteger version = new DerSmallInteger();	// version
		internal IssuerAndSerialNumber issuerAndSerialNumber = new IssuerAndSerialNumber();	// issuerAndSerialNumber
		internal SubjectKeyIdentifier subjectKeyIdentifier = new SubjectKeyIdentifier();	// subjectKeyIdentifier
		internal DigestAlgorithm digestAlgorithm = new DigestAlgorithm();	// digestAlgorithm
		internal AttributeSet signedAttributes = new AttributeSet();	// signedAttributes
		internal AlgorithmIdentifier digestEncryptionAlgorithm = new DigestAlgorithm();	// signatureAlgorithm
		internal RawAnyValue encryptedDigest = new RawAnyValue();	// signature

		internal OptionalTaggedElement unsignedAttributes = new OptionalTaggedElement();	// unsignedAttributes

		public SignerInfo()
		{
			// Both attribute fields start absent. Their _t9b values, 160 and 161, are the IMPLICIT
			// [0] and [1] tags from the schema.
			_t9b = 48;
			signedAttributes._wub(false);
			unsignedAttributes._wub(false);
			signedAttributes._t9b = 160;
			unsignedAttributes._t9b = 161;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			version.Encode(inner);
			// The identifier written depends on version._ZIB. Values other than 1 or 3 write no
			// identifier and raise no error.
			if (version._ZIB == 1)
			{
				issuerAndSerialNumber.Encode(inner);
			}
			else if (version._ZIB == 3)
			{
				// 128 (0x80) is a primitive [0] tag, set again before every encode.
				subjectKeyIdentifier._t9b = 128; //IMPLICIT
				subjectKeyIdentifier.Encode(inner);
			}
			digestAlgorithm.Encode(inner);
			if (signedAttributes._zlC())
			{
				signedAttributes._Jfc(160); //IMPLICIT
				signedAttributes.Encode(inner);
			}
			digestEncryptionAlgorithm.Encode(inner);
			encryptedDigest.Encode(inner);

			if (unsignedAttributes._zlC())
			{
				unsignedAttributes._Jfc(161); //IMPLICIT
				unsignedAttributes.Encode(inner); 
			}
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		} // Encode

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = version.Decode(data, offset);
			if (!version._Ztc)
			{
				return offset;
			}
			if (version._ZIB == 1)
			{
				offset = issuerAndSerialNumber.Decode(data, offset);
				if (!issuerAndSerialNumber._Ztc)
				{
					return offset;
				}
			}
			else if (version._ZIB == 3)
			{
				offset = subjectKeyIdentifier.Decode(data, offset);
				if (!subjectKeyIdentifier._Ztc)
				{
					return offset;
				}
			}
			else
			{
				throw new Asn1ParsingException(446, "not supported version number");
			}

			offset = digestAlgorithm.Decode(data, offset);
			if (!digestAlgorithm._Ztc)
			{
				return offset;
			}

			// Needs one byte to peek; at the end of data the call returns with the flag still
			// false.
			if (!signedAttributesChecked)
			{
				if (offset >= data.Length)
				{
					return offset;
				}
				DetectSignedAttributes(data, offset);
			}

			if (signedAttributes._zlC())
			{
				offset = signedAttributes.Decode(data, offset);
			}

			offset = digestEncryptionAlgorithm.Decode(data, offset);
			if (!digestEncryptionAlgorithm._Ztc)
			{
				return offset;
			}

			offset = encryptedDigest.Decode(data, offset);
			if (!encryptedDigest._Ztc)
			{
				return offset;
			}
			// With no bytes left after the signature, detection is skipped and the call goes
			// straight to _gCc, leaving unsignedAttributesChecked false.
			if (offset < data.Length)
			{
				if (!unsignedAttributesChecked)
				{
					DetectUnsignedAttributes(data, offset);
				}
				if (unsignedAttributes._zlC())
				{
					offset = unsignedAttributes.Decode(data, offset);
				}
			}

			offset = _gCc(data, offset);
			return offset;
		} // DecodeBody

		// methods
		protected internal void DetectSignedAttributes(byte[] data, int offset)
		{
			if (_sub(data, offset) == 160)
			{
				signedAttributes._wub(true);
			}
			else
			{
				signedAttributes._wub(false);
			}
			signedAttributesChecked = true;
		}

		protected internal void DetectUnsignedAttributes(byte[] data, int offset)
		{
			// Masking with 160 means any first byte with both 0x80 and 0x20 set counts as present.
			// For example, 0xA1 masks to 0xA0. Signed attributes use an exact match instead.
			if ((_sub(data, offset) & 160) == 160)
			{
				unsignedAttributes._wub(true);
			}
			else
			{
				unsignedAttributes._wub(false);
			}
			unsignedAttributesChecked = true;
		}

	} // SignerInfo
	#endregion // SignerInfo

	#region SignerInfoSet

	/// <summary>
	/// SET OF SignerInfo, with the same per-member type check in Encode as DigestAlgorithmSet.
	/// </summary>
	internal class SignerInfoSet : Asn1SetBase
	{
		/*	RFC 2630, 5652
		*	SignerInfos ::= SET OF SignerInfo
		*/

		public SignerInfoSet()
		{
			_t9b = 49;
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			for (int i = 0; i < _8QC._GLb(); i++)
			{
				if (!(_8QC._4pb(i) is SignerInfo))
				{
					throw new Asn1ParsingException(222, "Type validation error in SignerInfos.");
				}
				((SignerInfo)_8QC._4pb(i)).Encode(inner);
			}
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override Asn1Element CreateElement()
		{
			return new SignerInfo();
		}

	} // SignerInfoSet

	#endregion SignerInfoSet

	#region SignedData
	/// <summary>
	/// Decodes version, digestAlgorithms and encapContentInfo, then optional certificates [0] and
	/// crls [1] detected by a one-byte peek, then signerInfos. The sink constructor replaces
	/// encapContentInfo with one that streams its content to the sink.
	/// </summary>
	internal class SignedData : Asn1Element
	{
		/* 
	   * RFC <http://www.faqs.org/rfcs/rfc3852.html>
	   * 
	   * SignedData ::= SEQUENCE {
       *   version CMSVersion,
       *   digestAlgorithms DigestAlgorithmIdentifiers,
       *   encapContentInfo EncapsulatedContentInfo,
       *   certificates [0] IMPLICIT CertificateSet OPTIONAL,
       *   crls [1] IMPLICIT CertificateRevocationLists OPTIONAL,
       *   signerInfos SignerInfos   }
       * 
	   * CMSVersion ::= INTEGER
	   * 
	   * DigestAlgorithmIdentifiers ::= SET OF DigestAlgorithmIdentifier
       *   DigestAlgorithmIdentifier ::= AlgorithmIdentifier
       * 
	   * 
	   * EncapsulatedContentInfo ::= SEQUENCE {
       *   eContentType ContentType, -- OID
       *   eContent [0] EXPLICIT OCTET STRING OPTIONAL  }
	   * 
	   *  CertificateSet ::= SET OF CertificateChoices
       *    CertificateChoices ::= CHOICE {Certificate, CertificateSet [2] IMPLICIT ExtendedCertificates)
       *  
	   * CertificateRevocationLists ::= SET OF RevocationListInfo or revocationLists [1] IMPLICIT ...
	   * SignerInfos ::= SET OF SignerInfo
       * SignerInfo ::= SEQUENCE {
       * 	version CMSVersion, --1
              sid SignerIdentifier,
              digestAlgorithm DigestAlgorithmIdentifier,
              signedAttrs [0] IMPLICIT SignedAttributes OPTIONAL, --*
              signatureAlgorithm SignatureAlgorithmIdentifier,
              signature SignatureValue,
              unsignedAttrs [1] IMPLICIT UnsignedAttributes OPTIONAL }
          SignerIdentifier ::= CHOICE {
              issuerAndSerialNumber IssuerAndSerialNumber,
              subjectKeyIdentifier [0] SubjectKeyIdentifier }
	   */
		private bool certificatesChecked;
		private bool crlsChecked;

		internal DerSmallInteger version = new DerSmallInteger();	// version
		internal DigestAlgorithmSet digestAlgorithms = new DigestAlgorithmSet();	// digestAlgorithms
		internal ContentInfo encapContentInfo = new ContentInfo();	// contentInfo
		/// <summary>
		/// A SET OF whose _t9b both constructors change to 160; Encode writes it only when _zlC
		/// reports it present.
		/// </summary>
		internal ExtendedCertificatesAndCertificatesSet certificates = new ExtendedCertificatesAndCertificatesSet();	// certificates
		internal OptionalTaggedElement crls = new OptionalTaggedElement();	// crls
		internal SignerInfoSet signerInfos = new SignerInfoSet();	// signerInfos

		public SignedData()
		{
			_t9b = 48;
			certificates._t9b = 160;
			// Only crls is marked absent up front; whether certificates is present is decided by
			// DetectCertificates during decoding.
			crls._wub(false);
		}

		public SignedData(IDatagramSink sink)
		{
			// The other fields get the same setup as in the parameterless constructor.
			encapContentInfo = new ContentInfo(sink);
			_t9b = 48;
			certificates._t9b = 160;
			crls._wub(false);
		}

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();

			// The version is set to 1 on every encode, so a decoded version value is not carried
			// through.
			version._ZIB = 1;
			version.Encode(inner);
			digestAlgorithms.Encode(inner);
			encapContentInfo.Encode(inner);

			if (certificates._zlC())
			{
				certificates._Jfc(160); //IMPLICIT
				certificates.Encode(inner);
			}
			if (crls._zlC())
			{
				crls._Jfc(161); //IMPLICIT
				crls.Encode(inner);
			}

			signerInfos.Encode(inner);

			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
			return;
		} // Encode

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = version.Decode(data, offset);
			if (!version._Ztc)
			{
				return offset;
			}

			offset = digestAlgorithms.Decode(data, offset);
			if (!digestAlgorithms._Ztc)
			{
				return offset;
			}

			offset = encapContentInfo.Decode(data, offset);
			if (!encapContentInfo._Ztc)
			{
				return offset;
			}

			// Each optional check needs one byte to peek; at the end of data the call returns and
			// the flag stays false for the next attempt.
			if (!certificatesChecked)
			{
				if (offset >= data.Length)
				{
					return offset;
				}
				DetectCertificates(data, offset);
			}

			if (certificates._zlC())
			{
				offset = certificates.Decode(data, offset);
				// A present but incomplete certificate set stops the call here, so crls are never
				// looked at ahead of it.
				if (!certificates._Ztc)
				{
					return offset;
				}
			}

			if (!crlsChecked)
			{
				if (offset >= data.Length)
				{
					return offset;
				}
				DetectCrls(data, offset);
			}

			if (crls._zlC())
			{
				offset = crls.Decode(data, offset);
				if (!crls._Ztc)
				{
					return offset;
				}
			}

			offset = signerInfos.Decode(data, offset);
			if (!signerInfos._Ztc)
			{
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;
		} // DecodeBody

		// methods
		private void DetectCertificates(byte[] data, int offset)
		{
			// 160 marks the [0] IMPLICIT certificate set; any other byte marks it absent.
			if (_sub(data, offset) == 160)
			{
				certificates._wub(true);
			}
			else
			{
				certificates._wub(false);
			}
			certificatesChecked = true;
		} // DetectCertificates

		private void DetectCrls(byte[] data, int offset)
		{
			// 161 (0xA1) marks the [1] IMPLICIT crls; any other byte leaves signerInfos as the
			// next field.
			if (_sub(data, offset) == 161)
			{
				crls._wub(true);
			}
			else
			{
				crls._wub(false);
			}
			crlsChecked = true;
		} // DetectCrls
	} // SignedData

	#endregion // SignedData

	#region OpaqueValue
	/// <summary>
	/// Adds nothing to Asn1ValueBase; DigestedData keeps the digest bytes in it.
	/// </summary>
	internal class OpaqueValue : Asn1ValueBase
	{
		public OpaqueValue() { }
	} // OpaqueValue
	#endregion // OpaqueValue


	#region DigestedData
	/// <summary>
	/// A DigestAlgorithm followed by the digest value, decoded in that order with an early return
	/// on either one.
	/// </summary>
	internal class DigestedData : Asn1Element
	{
		/*
		 * RFC <http://www.faqs.org/rfcs/rfc2313/html/section-7.html>
		 * 
		 * DigestedData ::= SEQUENCE { algID AlgorithmIdentifier, -- algorithm field only used
		 * or Digest Info -> DigestAlgorithmIdentifier is AlgorithmIdentifier which is a Sequence
		 * 
		 * 	digestInfo DigestInfo }
		 * 
		 * DigestInfo ::= OCTET STRING
		 */

		internal DigestAlgorithm digestAlgorithm = new DigestAlgorithm();
		internal OpaqueValue digest = new OpaqueValue();

		public DigestedData()
		{
			_t9b = 48;
		}

		// overrides
		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			digestAlgorithm.Encode(inner);
			digest.Encode(inner);
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = digestAlgorithm.Decode(data, offset);
			if (!digestAlgorithm._Ztc)
			{
				return offset;
			}

			offset = digest.Decode(data, offset);
			if (!digest._Ztc)
			{
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;
		}

	} // DigestedData
	#endregion // DigestedData

	#region NoParamsAlgorithm
	/// <summary>
	/// Adds nothing to AlgorithmIdentifier; CompressedData uses it for compressionAlgorithm.
	/// </summary>
	internal class NoParamsAlgorithm : AlgorithmIdentifier
	{
		public NoParamsAlgorithm() { }
	} // NoParamsAlgorithm
	#endregion NoParamsAlgorithm

	#region CompressedData

	/// <summary>
	/// Holds version, the compression algorithm, then an inner ContentInfo. ContentInfo creates
	/// this class for the compressed-data OID, passing its sink on.
	/// </summary>
	internal class CompressedData : Asn1Element
	{ /* 
	   * CompressedData ::= SEQUENCE {  version CMSVersion,  compressionAlgorithm CompressionAlgorithmIdentifier,
       *     encapContentInfo EncapsulatedContentInfo }
	   * */

		internal DerSmallInteger version = new DerSmallInteger();	// version
		internal NoParamsAlgorithm compressionAlgorithm = new NoParamsAlgorithm();	// compressionAlgorithm
		internal ContentInfo encapContentInfo = new ContentInfo();	// content

		public CompressedData() { _t9b = 48; }
		/// <summary>
		/// The inner ContentInfo gets the sink, so the compressed payload is streamed rather than
		/// kept in _YZb.
		/// </summary>
		public CompressedData(IDatagramSink sink) { _t9b = 48; encapContentInfo = new ContentInfo(sink); }

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			version.Encode(inner);
			compressionAlgorithm.Encode(inner);
			encapContentInfo.Encode(inner);
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = version.Decode(data, offset);
			if (!version._Ztc)
			{
				return offset;
			}

			offset = compressionAlgorithm.Decode(data, offset);
			if (!compressionAlgorithm._Ztc)
			{
				return offset;
			}

			offset = encapContentInfo.Decode(data, offset);
			if (!encapContentInfo._Ztc)
			{
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;
		}

	}
	#endregion CompressedData

	#region OpaqueBlob
	/// <summary>
	/// Skips its body without reading it. DecodeBody marks itself complete and returns offset +
	/// _1cc; there is no Encode override here.
	/// </summary>
	internal class OpaqueBlob : Asn1Element
	{
		public OpaqueBlob() { _t9b = 4; } // primitive

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			_Ztc = true;
			return offset + _1cc;
		} // DecodeBody

	} // OpaqueBlob

	#endregion OpaqueBlob

	#region EncryptedData
	/// <summary>
	/// Decodes version then encryptedContentInfo, each of which must complete before _gCc.
	/// ContentInfo creates this class without a sink.
	/// </summary>
	internal class EncryptedData : Asn1Element
	{ /* RFC <http://www.faqs.org/rfcs/rfc3852.html>
	   * 
	   * EncryptedData ::= SEQUENCE {  version CMSVersion,  encryptedContentInfo EncryptedContentInfo,  unprotectedAttrs [1] IMPLICIT UnprotectedAttributes OPTIONAL }
       *   EncryptedContentInfo ::= SEQUENCE {  contentType ContentType,  contentEncryptionAlgorithm ContentEncryptionAlgorithmIdentifier,
       *       encryptedContent [0] IMPLICIT EncryptedContent OPTIONAL }
       *       ContentEncryptionAlgorithmIdentifier ::= AlgorithmIdentifier
	   * */

		internal DerSmallInteger version = new DerSmallInteger(); // version
		internal EncryptedContentInfo encryptedContentInfo = new EncryptedContentInfo(); // encryptedContentInfo

		public EncryptedData() { _t9b = 48; }

		public override void Encode(DerWriter writer)
		{
			DerWriter inner = new DerWriter();
			version.Encode(inner);
			encryptedContentInfo.Encode(inner);
			inner._2Pc(_t9b);
			writer._qsA(inner._XDB());
		}

		protected internal override int DecodeBody(byte[] data, int offset)
		{
			offset = version.Decode(data, offset);
			if (!version._Ztc)
			{
				return offset;
			}

			// encryptedContentInfo is tried only after version completes; an incomplete one
			// returns its offset for a later call.
			offset = encryptedContentInfo.Decode(data, offset);
			if (!encryptedContentInfo._Ztc)
			{
				return offset;
			}

			offset = _gCc(data, offset);
			return offset;
		}
	} // EncryptedData
	#endregion // EncryptedData
}
