/*
 * Upgrades a project XML document in place from version 4 to 5 by appending an
 * AlleNutzerAlleZapfstellen element with value 0 to each child of
 * Model/Bedarf_Abweichend/Bedarfseinheiten.
 */
using System.Xml;

namespace QuareTix.Diwa
{
	static class ProjectConversion_4_to_5
	{
		internal static void Convert(XmlDocument xmlDoc)
		{
			AddAbweichendAlleNutzerAlleZapfstellen(xmlDoc);
		}
		private static void AddAbweichendAlleNutzerAlleZapfstellen(XmlDocument xmlDoc)
		{
			foreach (XmlNode node in xmlDoc.DocumentElement.SelectSingleNode("Model/Bedarf_Abweichend/Bedarfseinheiten").ChildNodes)
			{
				XmlElement newElement = xmlDoc.CreateElement("AlleNutzerAlleZapfstellen");
				newElement.InnerText = "0";
				node.AppendChild(newElement);
			}
		}
	}
}
