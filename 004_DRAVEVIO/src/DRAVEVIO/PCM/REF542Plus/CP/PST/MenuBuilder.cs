/*
 * Parameter model of the parameter setting tool (PST): builds a function's menu tree from the
 * commonSA:Menu elements of its description file. Each Menu has a name (a resource key of its
 * caption, or the caption itself), may link one parameter by its identifier (attribute link) and
 * may hold further Menus. The root menu's caption is the name attribute of the document element,
 * empty when it has none.
 */
using System;
using System.Resources;
using System.Xml;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;

namespace DRAVEVIO.PCM.REF542Plus.CP.PST
{
    /// <summary>
    /// Builds the menu tree of a function's description file.
    /// </summary>
    public class MenuBuilder
    {
        /// <summary>
        /// The menu tree of the description, a ParameterMenu whose sub-menus are the top-level
        /// Menus of the document element.
        /// </summary>
        /// <param name="descriptionXml">The function's description file.</param>
        /// <param name="rm">The function's texts; may be null.</param>
        public IParameterMenu GetMenu(XmlDocument descriptionXml, ResourceManager rm)
        {
            ParameterMenu rootMenu = new ParameterMenu(ParameterData.GetText(rm, descriptionXml.DocumentElement.GetAttribute("name")), null);
            AddMenus(rootMenu, descriptionXml.DocumentElement, rm);
            return rootMenu;
        }

        /// <summary>
        /// Adds a ParameterMenu for each commonSA:Menu child of the element, with its own
        /// sub-menus.
        /// </summary>
        private void AddMenus(ParameterMenu menu, XmlElement element, ResourceManager rm)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node.NamespaceURI == ParameterData.CommonSANamespace && node.LocalName == "Menu")
                {
                    XmlElement menuElement = (XmlElement)node;
                    string link = menuElement.HasAttribute("link") ? menuElement.GetAttribute("link") : null;
                    ParameterMenu subMenu = new ParameterMenu(ParameterData.GetText(rm, menuElement.GetAttribute("name")), link);
                    menu.Menus.Add(subMenu);
                    AddMenus(subMenu, menuElement, rm);
                }
            }
        }
    }
}
