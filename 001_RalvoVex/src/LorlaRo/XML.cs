/*
 * Wraps System.Xml in a tree of XMLTag objects. XMLParser.Parse loads a string, and the
 * XmlDocument constructor of XMLTag copies the root's attributes into a keyed collection. It
 * recursively builds one child tag per element node and keeps the root's OuterXml. WriteXML
 * returns that saved text when it differs from its initial value. Otherwise it rebuilds markup
 * from name, text, children and attributes. XMLReplaceSpecialSigns swaps between two sets of fixed
 * strings in either direction.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DraviVex;

namespace LorlaRo {
	public static class UtilidadesXML {
		public static string FormatearXML(string aXml) {
			return XDocument.Parse(aXml).ToString();
		}
	}

	public class XMLTag {
		private readonly VB6Collection<XMLAtributo> atributos;
		private readonly XMLTags childElements;
		internal string xmlOriginal = aou.atu.c();

		public XMLTag() {
			atributos = new VB6Collection<XMLAtributo>();
			childElements = new XMLTags();
		}

		public XMLTag(XmlDocument xmlDocument) {
			atributos = new VB6Collection<XMLAtributo>();
			childElements = new XMLTags();
			if (xmlDocument.DocumentElement.Attributes != null) {
				foreach (XmlAttribute atributo in xmlDocument.DocumentElement.Attributes) {
					XMLAtributo nuevo = new XMLAtributo() { Nombre = atributo.Name, Valor = atributo.Value };
					// Keys are the attribute name with a fixed prefix; GetAtributo, LetAtributo
					// and GetAtributoName add the same prefix when looking up by name.
					Atributos.Add(nuevo, aou.atu.dg() + atributo.Name);
				}
			}
			if (xmlDocument.DocumentElement.ChildNodes.Count > 0) {
				foreach (XmlNode nodo in xmlDocument.DocumentElement.ChildNodes) {
					if (nodo.NodeType == XmlNodeType.Element && nodo.Name.Length > 0) {
						XmlDocument documentoHijo = new XmlDocument();
						// Each child element is reloaded as its own document, prefixed by a fixed
						// string, so the recursive constructor sees it as the root.
						documentoHijo.LoadXml(aou.atu.dH() + nodo.OuterXml);
						XMLTag hijo = new XMLTag(documentoHijo);
						hijo.Name = nodo.Name;
						hijo.Text = nodo.InnerText;
						ChildElements.Add(hijo);
					}
				}
			}
			// Because the root's markup is saved here, WriteXML returns it verbatim, and later
			// changes to Name, Text, attributes or children of a parsed tag are not written.
			xmlOriginal = xmlDocument.DocumentElement.OuterXml;
		}

		public string Name { get; set; }

		public string Text { get; set; }

		public VB6Collection<XMLAtributo> Atributos {
			get {
				return atributos;
			}
		}

		public XMLTags ChildElements {
			get {
				return childElements;
			}
		}

		public void AñadirAtributo(string nombre, string valor) {
			// Values pass through XMLReplaceSpecialSigns in the non-xml direction before being
			// stored.
			Atributos.Add(new XMLAtributo() { Nombre = nombre, Valor = XMLReplaceSpecialSigns(valor, false) }, aou.atu.dg() + nombre);
		}

		public string GetAtributo(Valor keyOrIndex) {
			if (keyOrIndex.IsTrueNumeric()) {
				// Numeric keys are shifted up by one before indexing the collection, so index 0
				// reads item 1.
				return Atributos[(Valor)((int)keyOrIndex + 1)].Valor;
			}
			return Atributos[(Valor)(aou.atu.dg() + (string)keyOrIndex)].Valor;
		}

		public void LetAtributo(Valor keyOrIndex, string valor) {
			if (keyOrIndex.IsTrueNumeric()) {
				Atributos[(Valor)((int)keyOrIndex + 1)].Valor = valor;
				return;
			}
			Atributos[(Valor)(aou.atu.dg() + (string)keyOrIndex)].Valor = valor;
		}

		public string GetAtributoName(Valor keyOrIndex) {
			if (keyOrIndex.IsTrueNumeric()) {
				return Atributos[(Valor)((int)keyOrIndex + 1)].Nombre;
			}
			return Atributos[(Valor)(aou.atu.dg() + (string)keyOrIndex)].Nombre;
		}

		public static string XMLReplaceSpecialSigns(string cadena, bool xml = false) {
			string resultado = null;
			if (xml) {
				resultado = cadena.Replace(aou.atu.Cm(), aou.atu.dh()).Replace(aou.atu.O(), aou.atu.Cl()).Replace(aou.atu.Be(), aou.atu.CL()).Replace(aou.atu.Co(), aou.atu.CO()).Replace(aou.atu.Cn(), aou.atu.CN());
			}
			else {
				resultado = cadena.Replace(aou.atu.Cl(), aou.atu.O()).Replace(aou.atu.CL(), aou.atu.Be()).Replace(aou.atu.CO(), aou.atu.Co()).Replace(aou.atu.CN(), aou.atu.Cn()).Replace(aou.atu.dh(), aou.atu.Cm());
			}
			return resultado;
		}

		public XMLTag GetChild(string nombre) {
			foreach (XMLTag hijo in ChildElements) {
				if (hijo.Name == nombre) {
					return hijo;
				}
			}
			return null;
		}

		public XMLTag GetChildByText(string nombre, string texto) {
			// Unlike GetChild, both name and text are compared ignoring case; returns null when
			// none match.
			return ChildElements.Where(c => c.Name.Equals(nombre, StringComparison.OrdinalIgnoreCase) && c.Text.Equals(texto, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
		}
	}

	public class XMLAtributo {
		public string Nombre { get; set; }

		public string Valor { get; set; }
	}

	public class XMLTags : VB6Base0Collection<XMLTag> {
	}

	public class XMLParser {
		public XMLTag Parse(string xmlString) {
			XmlDocument documento = new XmlDocument();
			documento.LoadXml(xmlString);
			return new XMLTag(documento);
		}

		public string WriteXML(XMLTag tag) {
			if (tag != null) {
				if (tag.xmlOriginal != aou.atu.c()) {
					return tag.xmlOriginal;
				}
				string xml = aou.atu.Cn() + tag.Name + aou.atu.Co();
				if (!string.IsNullOrEmpty(tag.Text)) {
					// Text that parses as a double is written as is; other text is wrapped between
					// two fixed strings.
					if (double.TryParse(tag.Text, out _)) {
						xml += tag.Text;
					}
					else {
						xml = xml + aou.atu.dI() + tag.Text + aou.atu.di();
					}
				}
				if (tag.ChildElements.Count > 0) {
					foreach (XMLTag hijo in tag.ChildElements) {
						xml += WriteXML(hijo);
					}
				}
				xml = xml + aou.atu.dJ() + tag.Name + aou.atu.Co();
				XmlDocument documento = new XmlDocument();
				// The rebuilt markup is parsed again so attributes can be attached to its root
				// through the DOM before serialising.
				documento.LoadXml(aou.atu.dH() + xml);
				if (tag.Atributos.Count > 0) {
					foreach (XMLAtributo atributo in tag.Atributos) {
						XmlAttribute nuevo = documento.CreateAttribute(atributo.Nombre);
						nuevo.Value = atributo.Valor;
						documento.DocumentElement.Attributes.Append(nuevo);
					}
				}
				return documento.DocumentElement.OuterXml.ToString();
			}
			// A null tag yields the same fixed string that xmlOriginal starts with.
			return aou.atu.c();
		}
	}
}
