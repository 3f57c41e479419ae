/*
 * Round-trips objects through the XML and SOAP serializers and checks how each handles text it
 * cannot read. The XML serializer writes a record with its class name as the root element. Invalid
 * input either hands back the given initial object with the flag cleared, or throws when asked to.
 */
using System;
using System.Collections;
using Framework.Serialization;
using Xunit;

namespace Framework.Base.Tests
{
	public class CSampleRecord
	{
		public string Name;
		public int Count;
		public DateTime When;
	}

	public class SerializationTests
	{
		[Fact]
		public void XmlRoundTrip()
		{
			CSampleRecord Record = new CSampleRecord { Name = "Çağrı", Count = 7, When = new DateTime(2024, 5, 1, 13, 45, 7) };
			string Xml = CXmlSerializer.Serialize(Record);
			Assert.StartsWith("<CSampleRecord>", Xml);
			CSampleRecord Back = (CSampleRecord)CXmlSerializer.DeSerialize(typeof(CSampleRecord), Xml);
			Assert.Equal(Record.Name, Back.Name);
			Assert.Equal(Record.Count, Back.Count);
			Assert.Equal(Record.When, Back.When);
		}

		[Fact]
		public void XmlInvalidTextGivesInitialObjectOrThrows()
		{
			CSampleRecord Initial = new CSampleRecord();
			bool Valid = true;
			// "<Other/>" has the wrong root, so the Initial instance itself is returned and Valid
			// is set false.
			Assert.Same(Initial, CXmlSerializer.DeSerialize(Initial, "<Other/>", ref Valid));
			Assert.False(Valid);
			// Passing true as the third argument asks for the exception instead.
			Assert.ThrowsAny<Exception>(() => CXmlSerializer.DeSerialize(typeof(CSampleRecord), "<Other/>", true));
		}

		[Fact]
		public void SoapRoundTripThroughFile()
		{
			Hashtable Table = new Hashtable { { "a", 1 }, { "b", "iki" } };
			string FileName = System.IO.Path.GetTempFileName();
			try
			{
				// A Hashtable with an int and a string value goes to a temp file and comes back
				// with both value types kept.
				CSoapSerializer.SerializeToFile(Table, FileName);
				Hashtable Back = (Hashtable)CSoapSerializer.DeSerializeFromFile(FileName);
				Assert.Equal(1, Back["a"]);
				Assert.Equal("iki", Back["b"]);
			}
			finally
			{
				System.IO.File.Delete(FileName);
			}
		}

		[Fact]
		public void SoapInvalidTextGivesInitialObject()
		{
			object Initial = new object();
			bool Valid = true;
			Assert.Same(Initial, CSoapSerializer.DeSerialize(Initial, "not soap", ref Valid));
			Assert.False(Valid);
		}
	}
}
