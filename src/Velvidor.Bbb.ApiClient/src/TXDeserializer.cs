/*
 * Maps an XML document onto a .NET object graph by reflection. Deserialize parses the text,
 * optionally narrows it to RootElement and strips namespaces. It then either fills a List subclass
 * through HandleListDerivative or hands a new instance to Map. Map walks each public writable
 * property and finds a matching child element or attribute through a series of name variants:
 * exact, lowercase, camelCase, then with underscores and dashes removed. It converts the text
 * according to the property type. Nested objects and list items go through CreateAndMap, which
 * calls Map again, so the recursion follows the shape of the target types.
 */
using RestSharp.Deserializers;
using RestSharp.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
    public class TXDeserializer
    {
        /// <summary>
        /// Culture defaults to invariant, so number and date parsing does not depend on the
        /// machine's locale.
        /// </summary>
        public TXDeserializer()
        {
            Culture = CultureInfo.InvariantCulture;
        }

        public CultureInfo Culture { get; set; }
        /// <summary>
        /// When set, Deserialize maps from the single element with this name instead of from the
        /// document root.
        /// </summary>
        public string RootElement { get; set; }
        /// <summary>
        /// Namespace is applied to every property and item name that is looked up. When it is
        /// empty, Deserialize first removes all namespaces from the document so that plain names
        /// match.
        /// </summary>
        public string Namespace { get; set; }
        /// <summary>
        /// Optional exact format for DateTime properties. When it is empty, DateTime.Parse with
        /// Culture is used.
        /// </summary>
        public string DateFormat { get; set; }

        public T Deserialize<T>(string xml)
        {
            // Null or empty input yields default(T), which is null for classes, without any
            // parsing.
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }

            var doc = XDocument.Parse(xml);
            var root = doc.Root;

            // SingleOrDefault yields null when no element has that name and throws
            // InvalidOperationException when more than one does.
            if (StringValidations.HasValue(RootElement) && doc.Root != null)
            {
                root = doc.Root.DescendantsAndSelf(RootElement.AsNamespaced(Namespace)).SingleOrDefault();
            }

            // Namespace removal runs after the root is chosen, but it edits the same tree in
            // place, so root still points at the now unprefixed elements.
            if (!StringValidations.HasValue(Namespace))
            {
                RemoveNamespace(doc);
            }

            // T must have a public parameterless constructor. The instance is created even for
            // lists so that its runtime type can be inspected.
            var x = Activator.CreateInstance<T>();
            Type objType = x.GetType();

            // check if the object is generic and a subclass of list to handle responses without a root element
            if (objType.IsSubclassOfRawGeneric(typeof(List<>)))
            {
                // For List<T> or a class derived from it, items are collected from descendants
                // anywhere under root. The type's name serves as the element name
                // HandleListDerivative uses when mapping a derived list's own properties.
                x = (T)HandleListDerivative(root, objType.Name, objType);
            }
            else
            {
                x = (T)Map(x, root);
            }

            return x;
        }

        /// <summary>
        /// Rewrites every element into the empty namespace and rebuilds attribute lists. Xmlns
        /// declarations become null and are dropped, and namespaced attributes are recreated under
        /// unqualified names. A null root is left alone.
        /// </summary>
        private static void RemoveNamespace(XDocument xdoc)
        {
            if (xdoc.Root == null)
            {
                return;
            }

            foreach (var e in xdoc.Root.DescendantsAndSelf())
            {
                if (e.Name.Namespace != XNamespace.None)
                {
                    e.Name = XNamespace.None.GetName(e.Name.LocalName);
                }

                // Attributes are rebuilt only when at least one of them is a declaration or is
                // namespaced; other elements keep their attributes untouched.
                if (e.Attributes().Any(a => a.IsNamespaceDeclaration || a.Name.Namespace != XNamespace.None))
                {
                    e.ReplaceAttributes(e.Attributes().Select(
                        a => a.IsNamespaceDeclaration ? null : a.Name.Namespace != XNamespace.None
                                ? new XAttribute(XNamespace.None.GetName(a.Name.LocalName), a.Value)
                                : a));
                }
            }
        }

        /// <summary>
        ///     Maps the content from the XML response to the actual user class
        /// </summary>
        /// <param name="x">Instance of an object</param>
        /// <param name="root">The XML element</param>
        /// <returns>The object (typeparamref name="T") with its Properties populated from the XML response</returns>
        protected virtual object Map(object x, XElement root)
        {
            var objType = x.GetType();
            PropertyInfo[] props = objType.GetProperties();

            var hasDeserializeAs = false;
            foreach (PropertyInfo prop in props)
            {
                TypeInfo propType = prop.PropertyType.GetTypeInfo();

                // Properties whose type is not public, or that have no setter, are skipped
                // entirely.
                if (!(propType.IsPublic || propType.IsNestedPublic) || !prop.CanWrite)
                {
                    continue;
                }


                bool contentAttribute = false;
                bool useExactName = false;
                XName propName = null;
                // A DeserializeAs attribute can supply the lookup name and can mark the property
                // as taking the element's own text content. Only one content property is allowed
                // per class; hasDeserializeAs tracks this, and a second content property throws.
                var attributes = prop.GetCustomAttributes(typeof(DeserializeAsAttribute), false);
                if (attributes.Any())
                {
                    var attribute = (DeserializeAsAttribute)attributes.First();
                    propName = attribute.Name.AsNamespaced(Namespace);
                    // useExactName is true only when the attribute gives a non-empty name. In that
                    // case the attribute lookup compares the full XName, while the element lookup
                    // still tries its usual variants.
                    useExactName = !string.IsNullOrEmpty(propName?.LocalName);
                    contentAttribute = attribute.Content;
                    if (hasDeserializeAs && contentAttribute)
                    {
                        throw new ArgumentException("Class cannot have two properties marked with SerializeAs(Content = true) attribute.");
                    }

                    hasDeserializeAs |= contentAttribute;
                }

                // Without an attribute name, the property name itself, with Namespace applied, is
                // the lookup key.
                if (propName == null)
                {
                    propName = prop.Name.AsNamespaced(Namespace);
                }

                // Get the value from the xml
                var value = GetValueFromXml(root, propName, prop, useExactName);

                // A null value means either no matching element or attribute was found, or the
                // element is written as <x/> with no children or attributes. Such properties keep
                // their initialised value unless they are the content property or of a generic
                // type.
                if (value == null)
                {
                    if (contentAttribute)
                    {
                        // The content property takes the first direct text node of root, so in
                        // <a>text<b/></a> it receives "text".
                        var innerText = root.Nodes().FirstOrDefault(n => n is XText);
                        if (innerText != null)
                        {
                            value = ((XText)innerText).Value;
                            prop.SetValue(x, value, null);
                        }
                    }
                    else if (propType.IsGenericType)
                    {
                        // list types

                        // create the object so we don't null reference ourselves
                        Type listType = propType.GetGenericArguments()[0];
                        // The list item type's name is used as the child element name. For
                        // List<Hook> the key is Hook, which GetElementByName also matches as hook
                        // or at deeper levels.
                        string childElementName = listType.Name;
                        XElement element = GetElementByName(root, childElementName);

                        // The list is assigned even when no items are found, so such list
                        // properties end up empty rather than null.
                        var list = (IList)Activator.CreateInstance(propType.AsType());

                        if (element != null && root != null)
                        {
                            // Only direct children of root with the found element's exact name
                            // become items, even when the match itself was found deeper.
                            IEnumerable<XElement> children = root.Elements(element.Name);
                            PopulateListFromElements(listType, children, list);
                        }

                        prop.SetValue(x, list, null);

                    }
                    else
                    {
                        // Any other property with no value keeps whatever the object already
                        // holds.
                        continue;
                    }
                }
                else
                {
                    // check for nullable and extract underlying type
                    if (propType.IsGenericType && propType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        // Since the type is nullable and the value a string we need to verify it's not empty
                        // before converting
                        if (string.IsNullOrEmpty(value.ToString()))
                        {
                            // An empty element such as <duration></duration> sets a nullable
                            // property to null instead of failing conversion.
                            prop.SetValue(x, null, null);
                            continue;
                        }

                        // From here on, a nullable property is converted as its underlying type;
                        // for example, bool? is handled as bool.
                        propType = propType.GenericTypeArguments[0].GetTypeInfo();
                    }

                    var underlyingType = propType.AsType();
                    // Conversion is chosen by the unwrapped property type: bool here, a chain of
                    // special cases for non-primitive types, and Convert.ChangeType with Culture
                    // for the remaining primitives such as int and long. That last conversion
                    // throws on text like 12.5 for an int.
                    if (underlyingType == typeof(bool))
                    {
                        // Lower-casing lets XmlConvert accept True or TRUE. It accepts only true,
                        // false, 1 and 0 (after trimming whitespace) and throws on anything else.
                        var raw = value.ToString().ToLower();
                        prop.SetValue(x, XmlConvert.ToBoolean(raw), null);
                    }
                    else if (!propType.IsPrimitive)
                    {
                        // Enums are resolved through FindEnumValue with Culture. Everything after
                        // this point handles the other non-primitive types.
                        if (propType.IsEnum)
                        {
                            object enumValue = propType.AsType().FindEnumValue(value.ToString(), Culture);

                            prop.SetValue(x, enumValue, null);
                            continue;
                        }

                        object propertyValue = null;

                        if (underlyingType == typeof(Uri))
                        {
                            // RelativeOrAbsolute accepts both full URLs and relative paths.
                            var uri = new Uri(value.ToString(), UriKind.RelativeOrAbsolute);
                            prop.SetValue(x, uri, null);
                        }
                        else if (underlyingType == typeof(string))
                        {
                            // Strings take the value as found: either the element's concatenated
                            // descendant text or the attribute value.
                            prop.SetValue(x, value, null);
                        }
                        else if (underlyingType == typeof(DateTime))
                        {
                            // With DateFormat set, the text must match that format exactly.
                            // Otherwise DateTime.Parse with Culture accepts any form it
                            // recognises.
                            value = StringValidations.HasValue(DateFormat)
                                ? DateTime.ParseExact(value.ToString(), DateFormat, Culture)
                                : DateTime.Parse(value.ToString(), Culture);

                            prop.SetValue(x, value, null);
                        }
                        else if (underlyingType == typeof(DateTimeOffset))
                        {
                            // Three attempts are made in order: the xsd:dateTime form through
                            // XmlConvert, then a string TypeConverter, then DateTimeOffset.Parse.
                            // An empty string leaves the property unset.
                            var rawDateTimeOffset = value.ToString();
                            if (!string.IsNullOrEmpty(rawDateTimeOffset))
                            {
                                try
                                {
                                    DateTimeOffset propertyValueDto = XmlConvert.ToDateTimeOffset(rawDateTimeOffset);
                                    prop.SetValue(x, propertyValueDto, null);
                                }
                                catch (Exception)
                                {
                                    // let's check first if it has a TypeDescriptor that allows conversion from string to Type (it's the case of TimeSpanConverter)
                                    if (TryGetFromString(rawDateTimeOffset, out var result, underlyingType))
                                    {
                                        prop.SetValue(x, result, null);
                                    }
                                    else
                                    {
                                        // parse from string with DateTimeOffset.Parse method
                                        var propertyValueDto = DateTimeOffset.Parse(rawDateTimeOffset);
                                        prop.SetValue(x, propertyValueDto, null);
                                    }
                                }
                            }
                        }
                        else if (underlyingType == typeof(decimal))
                        {
                            // decimal is not a primitive, so it gets this explicit parse with
                            // Culture; the invariant default expects a dot as the decimal
                            // separator.
                            value = Decimal.Parse(value.ToString(), Culture);
                            prop.SetValue(x, value, null);
                        }
                        else if (underlyingType == typeof(Guid))
                        {
                            // An empty string gives Guid.Empty. Any other text must be in a valid
                            // Guid format, or the constructor throws.
                            value = String.IsNullOrEmpty(value.ToString()) ? new Guid() : new Guid(value.ToString());
                            prop.SetValue(x, value, null);
                        }
                        else if (underlyingType == typeof(TimeSpan))
                        {
                            // XmlConvert expects the xsd:duration form, for example PT1H30M for 90
                            // minutes; text like 01:30:00 throws.
                            var timeSpan = XmlConvert.ToTimeSpan(value.ToString());
                            prop.SetValue(x, timeSpan, null);
                        }
                        else if (propType.IsGenericType)
                        {
                            // A generic type that reaches this point (nullables were already
                            // unwrapped) is treated as a list whose items are the children of the
                            // property's own element. For example,
                            // <meetings><meeting/><meeting/></meetings> mapped to List<Meeting>
                            // meetings gives two Meetings, each built by CreateAndMap. The first
                            // child's name decides which children count as items.
                            var list = (IList)Activator.CreateInstance(underlyingType);

                            XElement groupElement = GetElementByName(root, propName);

                            // A group element with no children, such as <meetings></meetings>,
                            // yields an empty list.
                            if (groupElement.HasElements)
                            {
                                XElement element = groupElement.Elements().FirstOrDefault();

                                if (element != null)
                                {
                                    Type listType = propType.GetGenericArguments()[0];
                                    IEnumerable<XElement> children = groupElement.Elements(element.Name);

                                    PopulateListFromElements(listType, children, list);
                                }
                            }

                            prop.SetValue(x, list, null);
                        }
                        else if (underlyingType.IsSubclassOfRawGeneric(typeof(List<>)))
                        {
                            // A class derived from List<T> is collected by HandleListDerivative,
                            // which searches all of root by the item type's name.
                            propertyValue = HandleListDerivative(root, prop.Name, underlyingType);

                            prop.SetValue(x, propertyValue, null);
                        }
                        else
                        {
                            // let's check first if it has a TypeDescriptor that allows conversion from string to Type (it's the case of TimeSpanConverter)
                            if (TryGetFromString(value.ToString(), out var result, underlyingType))
                            {
                                // A plain class with no string converter falls through to mapping
                                // its element. A converter that accepts strings but rejects this
                                // particular text throws instead of falling back.
                                prop.SetValue(x, result, null);
                            }
                            else if (root != null)
                            {
                                // fallback to type's deserialization from xml 
                                XElement element = GetElementByName(root, propName);

                                // The fallback finds the element again and maps its children into
                                // a new instance, so nested blocks become fully populated objects.
                                if (element != null)
                                {
                                    object destinationValue = CreateAndMap(underlyingType, element);
                                    prop.SetValue(x, destinationValue, null);
                                }
                            }
                        }
                    }
                    else prop.SetValue(x, Convert.ChangeType(value, underlyingType, Culture), null);
                }
            }

            // Returns the same instance it was given, now populated, so callers may ignore the
            // return value.
            return x;
        }

        /// <summary>
        /// Uses the TypeDescriptor converter for the type. A true result means a converter that
        /// accepts strings exists and produced result; a conversion error is thrown rather than
        /// reported as false.
        /// </summary>
        private static bool TryGetFromString(string inputString, out object result, Type type)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (converter.CanConvertFrom(typeof(string)))
            {
                result = converter.ConvertFromInvariantString(inputString);
                return true;
            }

            result = null;
            return false;
        }

        /// <summary>
        /// Builds a new item of type t from each element via CreateAndMap and appends the items in
        /// the given order. The query is lazy, so the mapping happens inside the loop.
        /// </summary>
        private void PopulateListFromElements(Type t, IEnumerable<XElement> elements, IList list)
        {
            IEnumerable<object> items = from XElement element in elements select CreateAndMap(t, element);
            foreach (object item in items)
            {
                list.Add(item);
            }
        }

        /// <summary>
        /// Builds a list of the given type, which is either List&lt;T&gt; or a class derived from
        /// one. For a derived class, the item type is read from its immediate base class, which is
        /// expected to be List&lt;T&gt;.
        /// </summary>
        private object HandleListDerivative(XElement root, string propName, Type type)
        {
            var itemType = type.IsGenericType ? type.GetGenericArguments()[0] : type.BaseType.GetGenericArguments()[0];
            var list = (IList)Activator.CreateInstance(type);

            // Item elements are searched among all descendants, not only direct children, starting
            // with the item type's own name.
            IList<XElement> items = root
                .Descendants(itemType.Name.AsNamespaced(Namespace))
                .ToList();

            // The later fallbacks use localName, which a DeserializeAs name on the item type
            // overrides; the first search above does not use it.
            string localName = itemType.Name;

            DeserializeAsAttribute deserializeAs = itemType.GetAttribute<DeserializeAsAttribute>();
            if (deserializeAs != null)
            {
                localName = deserializeAs.Name;
            }

            // Each fallback runs only if every earlier search found nothing. For example, for
            // Meeting with no <Meeting> elements, <meeting> is tried next, then the camelCase
            // form, then names that equal Meeting once underscores and dashes are removed.
            if (!items.Any())
            {
                // backup plan - try lower case element name
                var xname = localName.ToLower().AsNamespaced(Namespace);
                items = root.Descendants(xname).ToList();
            }

            if (!items.Any())
            {
                // backup plan - try camel case element name
                var xname = localName.ToCamelCase(Culture).AsNamespaced(Namespace);
                items = root.Descendants(xname).ToList();
            }

            if (!items.Any())
            {
                items = root.Descendants()
                    .Where(e => e.Name.LocalName.RemoveUnderscoresAndDashes() == localName)
                    .ToList();
            }

            if (!items.Any())
            {
                var lowerName = localName.ToLower().AsNamespaced(Namespace);
                items = root.Descendants()
                    .Where(e => e.Name.LocalName.RemoveUnderscoresAndDashes() == lowerName)
                    .ToList();
            }

            PopulateListFromElements(itemType, items, list);

            // A derived list class may carry its own properties. They are mapped from the child
            // element named propName, or from root when no such child exists. For List<T> itself
            // this step is skipped.
            if (!type.IsGenericType)
            {
                // Deserialize any properties on the object itself
                Map(list, root.Element(propName.AsNamespaced(Namespace)) ?? root);
            }

            return list;
        }

        /// <summary>
        ///     Creates an instance and Maps types that require manual mapping
        /// </summary>
        /// <param name="t">The type to Instantiate and Populate</param>
        /// <param name="element">The XML element that represents object t</param>
        /// <returns>The newly created object, mapped from the source XML</returns>
        protected virtual object CreateAndMap(Type t, XElement element)
        {
            // Strings take the element text. Primitive types are converted from the element text.
            // Other types need a parameterless constructor.
            object x = null;
            if (t == typeof(string))
            {
                //special case for string as ctor with 0 args gets invoked
                x = element.Value;
            }
            else if (!t.GetTypeInfo().IsPrimitive)
            {
                // The new object is filled by a recursive Map over element, which is how nested
                // objects and list items are built.
                x = Activator.CreateInstance(t);
                Map(x, element);
            }
            else
            {
                // Primitives are converted with Culture; for example, non-numeric text for an int
                // item throws FormatException.
                x = Convert.ChangeType(element.Value, t, Culture);
            }

            return x;
        }

        /// <summary>
        /// Looks for a child element first and falls back to an attribute only when no element
        /// matches. A null root yields null.
        /// </summary>
        protected virtual object GetValueFromXml(XElement root, XName name, PropertyInfo prop, bool useExactName)
        {
            object value = null;
            if (root == null)
            {
                return value;
            }

            XElement firstChild = GetElementByName(root, name);

            if (firstChild == null)
            {
                // Attributes are searched on root and on all descendants, shallowest first, so an
                // attribute on root wins over a nested attribute of the same name.
                XAttribute anyAttr = GetAttributeByName(root, name, useExactName);
                if (anyAttr != null)
                {
                    value = anyAttr.Value;
                }
            }
            else
            {
                // A self-closing <x/> with no children or attributes yields null, while <x></x>
                // yields an empty string. Map treats these differently: null leaves the property
                // untouched, while an empty string is converted.
                if (!firstChild.IsEmpty || firstChild.HasElements || firstChild.HasAttributes)
                {
                    value = firstChild.Value;
                }
            }

            return value;
        }

        /// <summary>
        /// Tries direct children by exact name, then lowercase, then camelCase, and after that any
        /// descendant whose name matches once underscores and dashes are removed. For example, for
        /// MeetingName a child &lt;meetingname&gt; is found by the lowercase step, and a nested
        /// &lt;meeting_name&gt; by the descendant step through the case-insensitive comparison.
        /// </summary>
        protected virtual XElement GetElementByName(XElement root, XName name)
        {
            var lowerCaseXName = name.LocalName.ToLower().AsNamespaced(name.NamespaceName);
            XName camelCaseXName = name.LocalName.ToCamelCase(Culture).AsNamespaced(name.NamespaceName);
            if (root.Element(name) != null)
            {
                return root.Element(name);
            }
            else if (root.Element(lowerCaseXName) != null)
            {
                return root.Element(lowerCaseXName);
            }
            else if (root.Element(camelCaseXName) != null)
            {
                return root.Element(camelCaseXName);
            }

            // XML and C# names differ (normally because of a hyphen or underscore, e.g. widget-height in XML and WidgetHeight in C#)
            IOrderedEnumerable<XElement> descendantElems = root.Descendants().OrderBy(d => d.Ancestors().Count());
            XElement sameNameDifferentNamespaceElem = descendantElems.FirstOrDefault(d => d.Name.LocalName.RemoveUnderscoresAndDashes() == name.LocalName)
                                                      ?? descendantElems.FirstOrDefault(d => string.Equals(d.Name.LocalName.RemoveUnderscoresAndDashes(), name.LocalName, StringComparison.OrdinalIgnoreCase)); // xName may be defined with a namespace (e.g. "Value")
            // A property named Value with no matching element takes root itself, and so its text,
            // unless root has an attribute with that name.
            if (sameNameDifferentNamespaceElem == null && name == "Value".AsNamespaced(name.NamespaceName) && (!root.HasAttributes || root.Attributes().All(x => x.Name != name)))
            {
                sameNameDifferentNamespaceElem = root;
            }

            // Returns null when nothing matches.
            return sameNameDifferentNamespaceElem;
        }

        /// <summary>
        /// With useExactName, only the exact XName matches. Otherwise an attribute matches when its
        /// local name, with underscores and dashes removed, equals the name as given, its lowercase
        /// form or its camelCase form.
        /// </summary>
        protected virtual XAttribute GetAttributeByName(XElement root, XName name, bool useExactName)
        {
            List<XName> names = useExactName ? null : new List<XName>
            {
                name.LocalName,
                name.LocalName.ToLower().AsNamespaced(name.NamespaceName),
                name.LocalName.ToCamelCase(Culture).AsNamespaced(name.NamespaceName)
            };

            // XML and C# names differ (normally because of a hyphen or underscore, e.g. widget-height in XML and WidgetHeight in C#)
            IOrderedEnumerable<XElement> descendantElems = root.DescendantsAndSelf().OrderBy(d => d.Ancestors().Count());
            // Because of the depth ordering, an attribute on root beats one on a descendant;
            // within a single element, attributes keep their document order.
            return descendantElems.Attributes().FirstOrDefault(d => useExactName ? d.Name == name : names.Contains(d.Name.LocalName.RemoveUnderscoresAndDashes()));
        }
    }
}
