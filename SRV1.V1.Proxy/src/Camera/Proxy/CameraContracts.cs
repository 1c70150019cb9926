/*
 * Defines the message bodies and the Get operation for a camera service contract, each body a
 * plain data holder that the DSS runtime can copy and binary-serialize. Every body class pairs
 * CopyTo, which Clone reuses on a fresh instance, with a Serialize/Deserialize pair that must
 * handle fields in exactly the same order. A frame image travels as a byte array preceded by a
 * presence byte and a length, while Size, Format and TimeStamp go through the DSS serialization
 * helpers. Get answers with either a full SRV1State or a Fault on one response port set.
 */
using System;
using System.Drawing;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using System.Xml.Serialization;



namespace SRV1.Camera.Proxy
{
	/// <summary>
	/// Camera state holding the capture time, the frame dimensions and the raw frame bytes; this is
	/// the body Get delivers on success.
	/// </summary>
	[DataContract(Namespace = "http://schemas.teltatia.edu/2010/09/srv1.html")]
	[XmlRoot(Namespace = "http://schemas.teltatia.edu/2010/09/srv1.html", ElementName = "SRV1State")]
	public class SRV1State : IDssSerializable, ICloneable

	{
		public SRV1State() {
		}

			
		DateTime _TimeStamp;
		[DataMember(Order = -1)]

		public DateTime TimeStamp

		{
			get { return _TimeStamp; }
			set
			{
				_TimeStamp = value;
			}
		}

		Size _Size;
		[DataMember(Order = -1)]

		public Size Size

		{
			get { return _Size; }
			set
			{
				_Size = value;
			}
		}

		byte[] _Frame;
		[DataMember(Order = -1)]

		public byte[] Frame

		{
			get { return _Frame; }
			set
			{
				_Frame = value;
			}
		}

		/// <summary>
		/// Copies TimeStamp and Size by value and gives the target its own new byte array for
		/// Frame, so later writes to either frame buffer do not show in the other; a target of any
		/// other type makes the cast throw InvalidCastException.
		/// </summary>
		public virtual void CopyTo(IDssSerializable target)
		{
			SRV1State casted = (SRV1State)target;

			casted._TimeStamp = _TimeStamp;

			casted._Size = _Size;

				if (_Frame != null)
				{
					Int32 len = _Frame.Length;
					byte[] arrdst = new byte[len];
					
					// For a byte array, Buffer.ByteLength equals its Length, so the whole frame is
					// copied starting at offset 0.
					System.Buffer.BlockCopy(_Frame, 0, arrdst, 0, System.Buffer.ByteLength(_Frame));
					casted._Frame = arrdst;
				}

		}
		
		/// <summary>
		/// Builds a new instance and fills it through CopyTo, so the clone gets a separate frame
		/// array rather than sharing this one.
		/// </summary>
		public virtual object Clone()
		{
			SRV1State tmp = new SRV1State();

			CopyTo(tmp);

			return tmp;
		}
		/// <summary>
		/// Writes TimeStamp, then Size as XML, then the frame; Deserialize reads in this same
		/// order, so reordering either side corrupts the stream.
		/// </summary>
		public virtual void Serialize(System.IO.BinaryWriter writer)

		{
			
			
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeAsXml(writer, _Size);
			// Frame layout is one presence byte, then, when present, an Int32 length and the raw
			// bytes; a 3-byte frame becomes the byte 1, the length 3 as four little-endian bytes,
			// then the 3 bytes, 8 bytes in all.
			if (_Frame == null)
			{
				writer.Write((byte)0);
			}
			else
			{
				writer.Write((byte)1);
				writer.Write(_Frame.Length);
				writer.Write(_Frame);
			}
		}

		public virtual object Deserialize(System.IO.BinaryReader reader)

		{

			_TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
			_Size = (Size)Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeXml(reader, typeof(Size));
			// A zero presence byte means no length or bytes follow, so nothing more is read for
			// the frame.
			byte _FramePresence = reader.ReadByte();
			if (_FramePresence != 0)
			{
				Int32 _Frame_Len = reader.ReadInt32();
				_Frame = reader.ReadBytes(_Frame_Len);
			}
			return this;
		}
	}

	/// <summary>
	/// Reply to a frame query, with the same fields and frame layout as SRV1State plus a Format
	/// GUID that is written after the frame.
	/// </summary>
	[DataContract(Namespace = "http://schemas.teltatia.edu/2010/09/srv1.html")]
	[XmlRoot(Namespace = "http://schemas.teltatia.edu/2010/09/srv1.html", ElementName = "QueryFrameResponse")]
	public class QueryFrameResponse : IDssSerializable, ICloneable

	{
		public QueryFrameResponse() {
		}

			
		DateTime _TimeStamp;
		[DataMember(Order = -1)]

		public DateTime TimeStamp

		{
			get { return _TimeStamp; }
			set
			{
				_TimeStamp = value;
			}
		}

		Size _Size;
		[DataMember(Order = -1)]

		public Size Size

		{
			get { return _Size; }
			set
			{
				_Size = value;
			}
		}

		byte[] _Frame;
		[DataMember(Order = -1)]

		public byte[] Frame

		{
			get { return _Frame; }
			set
			{
				_Frame = value;
			}
		}

		Guid _Format;
		[DataMember(Order = -1)]

		public Guid Format

		{
			get { return _Format; }
			set
			{
				_Format = value;
			}
		}

		public virtual void CopyTo(IDssSerializable target)
		{
			QueryFrameResponse casted = (QueryFrameResponse)target;

			casted._TimeStamp = _TimeStamp;

			casted._Size = _Size;

				if (_Frame != null)
				{
					Int32 len = _Frame.Length;
					byte[] arrdst = new byte[len];
					
					System.Buffer.BlockCopy(_Frame, 0, arrdst, 0, System.Buffer.ByteLength(_Frame));
					casted._Frame = arrdst;
				}

			casted._Format = _Format;
		}
		
		public virtual object Clone()
		{
			QueryFrameResponse tmp = new QueryFrameResponse();

			CopyTo(tmp);

			return tmp;
		}
		public virtual void Serialize(System.IO.BinaryWriter writer)

		{
			
			
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeAsXml(writer, _Size);
			if (_Frame == null)
			{
				writer.Write((byte)0);
			}
			else
			{
				writer.Write((byte)1);
				writer.Write(_Frame.Length);
				writer.Write(_Frame);
			}
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeAsXml(writer, _Format);
		}

		public virtual object Deserialize(System.IO.BinaryReader reader)

		{

			_TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
			_Size = (Size)Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeXml(reader, typeof(Size));
			byte _FramePresence = reader.ReadByte();
			if (_FramePresence != 0)
			{
				Int32 _Frame_Len = reader.ReadInt32();
				_Frame = reader.ReadBytes(_Frame_Len);
			}
			// The Format GUID sits after the frame bytes, so the full frame must be consumed
			// before it can be read.
			_Format = (Guid)Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeXml(reader, typeof(Guid));
			return this;
		}
	}

	/// <summary>
	/// Frame query carrying the wanted Size, Format and a TimeStamp; it has no array fields, so
	/// CopyTo is a plain field-by-field assignment.
	/// </summary>
	[DataContract(Namespace = "http://schemas.teltatia.edu/2010/09/srv1.html")]
	[XmlRoot(Namespace = "http://schemas.teltatia.edu/2010/09/srv1.html", ElementName = "QueryFrameRequest")]
	public class QueryFrameRequest : IDssSerializable, ICloneable

	{
		public QueryFrameRequest() {
		}

		Size _Size;
		[DataMember(Order = -1)]

		public Size Size

		{
			get { return _Size; }
			set
			{
				_Size = value;
			}
		}

		Guid _Format;
		[DataMember(Order = -1)]

		public Guid Format

		{
			get { return _Format; }
			set
			{
				_Format = value;
			}
		}

		DateTime _TimeStamp;
		[DataMember(Order = -1)]

		public DateTime TimeStamp

		{
			get { return _TimeStamp; }
			set
			{
				_TimeStamp = value;
			}
		}

		public virtual void CopyTo(IDssSerializable target)
		{
			QueryFrameRequest casted = (QueryFrameRequest)target;

			casted._Size = _Size;

			casted._Format = _Format;

			casted._TimeStamp = _TimeStamp;
		}
		
		public virtual object Clone()
		{
			QueryFrameRequest tmp = new QueryFrameRequest();

			CopyTo(tmp);

			return tmp;
		}
		/// <summary>
		/// Writes Size, Format, then TimeStamp, an order unlike the other bodies; Deserialize
		/// mirrors it field for field.
		/// </summary>
		public virtual void Serialize(System.IO.BinaryWriter writer)

		{
			
			
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeAsXml(writer, _Size);
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeAsXml(writer, _Format);
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
		}

		public virtual object Deserialize(System.IO.BinaryReader reader)

		{
			_Size = (Size)Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeXml(reader, typeof(Size));
			_Format = (Guid)Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeXml(reader, typeof(Guid));
			_TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
			return this;
		}
	}

	/// <summary>
	/// Body holding only a TimeStamp, which is copied and serialized as a single DateTime.
	/// </summary>
	[DataContract(Namespace = "http://schemas.teltatia.edu/2010/09/srv1.html")]
	[XmlRoot(Namespace = "http://schemas.teltatia.edu/2010/09/srv1.html", ElementName = "UpdateFrameRequest")]
	public class UpdateFrameRequest : IDssSerializable, ICloneable

	{
		public UpdateFrameRequest() {
		}

			
		DateTime _TimeStamp;
		[DataMember(Order = -1)]

		public DateTime TimeStamp

		{
			get { return _TimeStamp; }
			set
			{
				_TimeStamp = value;
			}
		}

		public virtual void CopyTo(IDssSerializable target)
		{
			UpdateFrameRequest casted = (UpdateFrameRequest)target;

			casted._TimeStamp = _TimeStamp;
		}
		
		public virtual object Clone()
		{
			UpdateFrameRequest tmp = new UpdateFrameRequest();

			CopyTo(tmp);

			return tmp;
		}
		public virtual void Serialize(System.IO.BinaryWriter writer)

		{
			
			
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
		}

		public virtual object Deserialize(System.IO.BinaryReader reader)

		{

			_TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
			return this;
		}
	}
	
	
	/// <summary>
	/// DSSP Get operation for this contract, whose response port set receives either the SRV1State
	/// or a Fault; IncludeInSchema = false keeps the operation class itself out of the generated
	/// XML schema.
	/// </summary>
	[XmlTypeAttribute(IncludeInSchema = false)]
	public class Get
		: Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, Microsoft.Ccr.Core.PortSet<
		SRV1State, 
		Fault>>
		
		
	{
				public Get() : base()
		{
		}
		/// <summary>
		/// Create a Get Request
		/// </summary>
		/// <param name="body"></param>
		public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : 
				base(body)
		{
		}
		/// <summary>
		/// Create a Get Request
		/// </summary>
		/// <param name="body"></param>
		/// <param name="responsePort"></param>
		public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, 
			Microsoft.Ccr.Core.PortSet<SRV1State, Fault> responsePort) : 
				base(body, responsePort)
		{
		}
		
	}
}
