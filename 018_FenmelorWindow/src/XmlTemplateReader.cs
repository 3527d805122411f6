/*
 * Turns template XML, from a string or a file, into Template objects. Both entry points feed
 * ReadFromStream, which deserializes into the generated Xml classes and copies the root area's
 * stacking, size and stretch settings plus any fallback conditions. WalkChildAreas then builds the
 * nested areas recursively, using ConditionFromXml and DimensionFromXml to map the XML enums onto
 * domain types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Fenmelor.Window
{
	public class XmlTemplateReader : ITemplateReader
	{
		public List<Template> LoadString(string xmlString)
		{
			List<Template> templates = null;

			// Deserializer wants a Stream and uses Reader instances internally.
			using(var memoryStream = new MemoryStream())
			using(var writer = new StreamWriter(memoryStream))
			{
				// Parsing stays inside the using blocks because disposing the writer also closes
				// the memory stream.
				writer.Write(xmlString);
				// Flush pushes the writer's buffered text into the memory stream, and rewinding
				// lets the deserializer read from the first byte; without these steps it would see
				// no data.
				writer.Flush();
				memoryStream.Position = 0;

				// Finally parse with existing method
				templates = ReadFromStream(memoryStream);
			}

			return templates;
		}
		
		public List<Template> Load(string fileURI)
	   	{
			// FileMode.Open throws if the file does not exist, and the file is closed once parsing
			// returns.
			using(var file = new FileStream(fileURI, FileMode.Open, FileAccess.Read))
				return ReadFromStream(file);
		}

		protected List<Template> ReadFromStream(Stream xmlStream)
	   	{
			//from serializer
			var serializer = new XmlSerializer(typeof(Fenmelor.Window.Xml.XmlTemplateList));
			// Deserialize throws InvalidOperationException when the XML does not match the schema
			// types.
			var root = (Fenmelor.Window.Xml.XmlTemplateList) serializer.Deserialize(xmlStream);

			//now parse
			List<Template> result = new List<Template>();

			foreach(var xmlTemplate in root.Template)
			{
				Template template = new Template() ;
				result.Add(template);

				//easy stuff for template
				template.Name = xmlTemplate.Description.Name;
				template.RootArea = new RootArea();
				// If neither value matches, ChildStacking keeps its default, Vertical, the first
				// enum member.
				if(xmlTemplate.RootArea.childstacking == Xml.XmlChildStackingOption.horizontal)
					template.RootArea.ChildStacking = WindowArea.ChildStackingOption.Horizontal;
				else if(xmlTemplate.RootArea.childstacking == Xml.XmlChildStackingOption.vertical)
					template.RootArea.ChildStacking = WindowArea.ChildStackingOption.Vertical;

				if(xmlTemplate.RootArea.height != null)
					template.RootArea.TemplateHeight = SizeBuilder.SizeFromString( xmlTemplate.RootArea.height );
				if(xmlTemplate.RootArea.width != null)
					template.RootArea.TemplateWidth = SizeBuilder.SizeFromString( xmlTemplate.RootArea.width );
				// When the stretch attribute is absent, stretchSpecified is false and
				// TemplateStretch keeps its default.
				if(xmlTemplate.RootArea.stretchSpecified)
					template.RootArea.TemplateStretch = DimensionFromXml(xmlTemplate.RootArea.stretch);

				//optional fallback template
				if(xmlTemplate.FallbackTemplate != null)
				{
				   	template.FallbackTemplateName = xmlTemplate.FallbackTemplate.name;
				
				   	//add conditions
				   	if(xmlTemplate.FallbackTemplate.Condition != null)
				   	foreach(var xmlCondition in xmlTemplate.FallbackTemplate.Condition)
						template.Conditions.Add( ConditionFromXml(xmlCondition));
			   	}

			   	//recursively deserialize compounds and areas
			   	WalkChildAreas(template.RootArea, xmlTemplate.RootArea);
		   	}
			return result;
	   	}


		/// <summary>
		/// Walks the items in document order. The first window item ends the walk for this area,
		/// while each child area item is added and descended into.
		/// </summary>
		public void WalkChildAreas(WindowArea area, Xml.XmlWindowArea xmlArea)
		{
			if(xmlArea.Items == null)
				return;

			//handle window definiton
			foreach(object item in xmlArea.Items)
			{
				if(item is Xml.XmlWindow)
				{
					// The WindowCompound setter throws WindowManagerException if earlier items
					// have already added child areas to this area.
					WindowCompound compound = area.WindowCompound = new WindowCompound();
					Xml.XmlWindow xmlWindow = (Xml.XmlWindow) item;

					compound.WindowName = xmlWindow.name;

					if(xmlWindow.optimalsizeSpecified)
						compound.ResizeToOptimal = xmlWindow.optimalsize;
					if(xmlWindow.widthmin != null)
						compound.WidthMin = (PixelSize) SizeBuilder.SizeFromString(xmlWindow.widthmin);
					if(xmlWindow.widthmax != null)
						compound.WidthMax = (PixelSize) SizeBuilder.SizeFromString(xmlWindow.widthmax);
					if(xmlWindow.heightmin != null)
						compound.HeightMin = (PixelSize) SizeBuilder.SizeFromString(xmlWindow.heightmin);
					if(xmlWindow.heightmax != null)
						compound.HeightMax = (PixelSize) SizeBuilder.SizeFromString(xmlWindow.heightmax);
					if(xmlWindow.nostretchSpecified)
						compound.NoStretch = DimensionFromXml(xmlWindow.nostretch);

					//add window parameters, if any
					if(xmlWindow.Parameter != null)
					{
						foreach(var xmlParam in xmlWindow.Parameter)
							compound.WindowParameters.Add(xmlParam.name, xmlParam.value);
					}

					//and assign it.
					area.WindowCompound = compound;
					// Any items after the first window in the same element are ignored.
					break;
				}
				else if(item is Xml.XmlChildArea)
				{
					//create child area, set stacking option, size
					ChildArea child = new ChildArea();
					// Adding the child raises the parent's collection handler, which invalidates
					// live enumerators and passes the change upward.
					area.ChildAreas.Add(child);

					// Stacking alternates by depth. For example, a horizontal root gives vertical
					// children, which in turn give horizontal grandchildren.
					if(area.ChildStacking == WindowArea.ChildStackingOption.Horizontal)
						child.ChildStacking = WindowArea.ChildStackingOption.Vertical;
					else
						child.ChildStacking = WindowArea.ChildStackingOption.Horizontal;  //reverse!
				
					Xml.XmlChildArea xmlChild = (Xml.XmlChildArea) item;
					// Unlike the root's height and width, the child's size attribute is parsed
					// without a null check.
					child.TemplateSize = SizeBuilder.SizeFromString(xmlChild.size);

					//descend
					WalkChildAreas(child, xmlChild);
				}
			}
		}

		protected TemplateCondition ConditionFromXml(Xml.XmlTemplateCondition xmlCondition)
		{
			switch(xmlCondition.type)
			{
				case Xml.XmlTemplateConditionType.minRegionWidth:
					return new MinWidthCondition( (PixelSize)SizeBuilder.SizeFromString(xmlCondition.value));

				case Xml.XmlTemplateConditionType.minRegionHeight:
					return new MinHeightCondition( (PixelSize)SizeBuilder.SizeFromString(xmlCondition.value));
			}

			// Any condition type other than the two width and height minimums ends up here.
			throw new ArgumentException(String.Format("Did not recognize condition type '{0}'", xmlCondition.type.ToString()));
		}

		protected DimensionEnum DimensionFromXml(Xml.XmlDimensionEnum xmlDimension)
		{
			switch(xmlDimension)
			{
				case Xml.XmlDimensionEnum.horizontal:
					return DimensionEnum.Horizontal;

				case Xml.XmlDimensionEnum.vertical:
					return DimensionEnum.Vertical;

				case Xml.XmlDimensionEnum.both:
					return DimensionEnum.Both;

				case Xml.XmlDimensionEnum.none:
					return DimensionEnum.None;
			}

			// Values that match no case map to None.
			return DimensionEnum.None;
		}



	}
}
