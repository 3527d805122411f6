/*
 * Turns timetable XML, either embedded sample strings or caller streams, into deserialized
 * documents and wraps them in a data source that hands out data access objects. A sample set maps
 * to one or more document strings, and the first document serves as the administrative data
 * document. That document's horizon also becomes the initial active one. Class, group, teacher and
 * subject DAOs receive that administrative document. Lesson and horizon DAOs receive the whole
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using NodaTime.Text;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Model.Xml.SampleFiles;

namespace Fenmelor.Model.Xml
{

  public class XmlDataSource
  {

    public static XmlDataSource OpenSampleFile(SampleFile file) {
      // ToList deserializes each string once; First is safe because every sample entry holds at
      // least one string.
      var documents = _demoFiles[file].Select(docString => OpenDocument(docString)).ToList();
      var xmlDataSource = new XmlDataSource(documents, documents.First());
      return xmlDataSource;
    }

    public static XmlUntisDocument OpenDocument(string xmlString) {
      using (var stream = new MemoryStream()) {
        // The writer is left undisposed because disposing it would also close the memory stream
        // before deserialization.
        var writer = new StreamWriter(stream);
        writer.Write(xmlString);
        writer.Flush();
        // Rewinds so the serializer reads from the first byte written.
        stream.Position = 0;
        return OpenDocument(stream);
      }
    }

    public static XmlUntisDocument OpenDocument(Stream xmlStream) {
      // Only one type is passed in, so the single serializer sits at index 0.
      List<XmlSerializer> serializers = XmlSerializer.FromTypes(new[] { typeof(XmlUntisDocument) }).ToList();
      var document = (XmlUntisDocument) serializers[0].Deserialize(xmlStream);
      // Runs on every document before a caller sees it, whether it came from a string or a stream.
      document.SetRelations();
      return document;
    }


    private static readonly Dictionary<SampleFile, string[]> _demoFiles = new Dictionary<SampleFile, string[]> {
      {
        SampleFile.Demo, new[] {
          FileResources.DemoSem1,
          FileResources.DemoSem2
        }
      }
      , { SampleFile.KursDemo, new[] { FileResources.KursDemo } }
    };


    //-----------------------------

    public IEnumerable<XmlUntisDocument> HorizonDocuments { get; set; }

    /// <summary>
    /// Horizons compare by name, so this yields the first document whose horizon name matches, or
    /// null when none does.
    /// </summary>
    public XmlUntisDocument ActiveHorizonDocument => HorizonDocuments.Where(doc => doc.Horizon.Equals(ActiveHorizon)).FirstOrDefault();

    public IEnumerable<ITTHorizon> Horizons => HorizonDocuments.Select(doc => doc.Horizon);

    public XmlHorizon ActiveHorizon { get; set; }

    public XmlUntisDocument AdminDataDocument { get; set; }


    /// <summary>
    /// Throws if horizonDocuments is empty, because the first horizon is taken as the active one.
    /// </summary>
    public XmlDataSource(IEnumerable<XmlUntisDocument> horizonDocuments, XmlUntisDocument adminDataDocument) {
      HorizonDocuments = horizonDocuments;
      AdminDataDocument = adminDataDocument;
      ActiveHorizon = HorizonDocuments.First().Horizon;
    }

    /// <summary>
    /// Each DAO gets the administrative document current at call time; replacing AdminDataDocument
    /// later does not affect DAOs already created.
    /// </summary>
    public IClassDao GetClassDao() {
      return new ClassDao(AdminDataDocument);
    }

    public IStudentGroupDao GetStudentGroupDao() {
      return new StudentGroupDao(AdminDataDocument);
    }

    public ITeacherDao GetTeacherDao() {
      return new TeacherDao(AdminDataDocument);
    }

    public ISubjectDao GetSubjectDao() {
      return new SubjectDao(AdminDataDocument);
    }

    public ITTLessonDao GetTTLessonDao() {
      return new TTLessonDao(this);
    }

    public ITTHorizonDao GetTTHorizonDao() {
      return new TTHorizonDao(this);
    }


  }
}
