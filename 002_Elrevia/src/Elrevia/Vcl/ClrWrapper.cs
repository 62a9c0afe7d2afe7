/*
 * Adapts System.Xml nodes to the DOM interfaces. Each class keeps the node held by its base class
 * and casts it to XmlAttribute, XmlEntity or XmlNotation on every access. The explicit interface
 * members forward to protected get_ and set_ methods that read or write that node.
 * TCLRDOMImplementationFactory is the vendor entry that supplies the implementation object.
 */
using System.Xml;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
   public partial class TCLRDOMAttr : TCLRDOMNode, IDOMAttr
   {
      public TCLRDOMAttr(XmlNode ANode) : base(ANode)
      {
      }

      internal XmlAttribute GetCLRAttribute()
      {
         // The cast throws InvalidCastException unless the wrapped node is an XmlAttribute, so
         // only attribute nodes may be passed to the constructor.
         return (XmlAttribute)CLRNode;
      }

      protected internal string get_name()
      {
         return CLRAttribute.Name;
      }

      protected internal WordBool get_specified()
      {
         // WordBool uses -1 (all bits set) for true and 0 for false, so Specified maps onto
         // exactly those two values.
         if (CLRAttribute.Specified)
            return (WordBool)(-1);
         else
            return (WordBool)0;
      }

      protected internal string get_value()
      {
         return CLRAttribute.Value;
      }

      protected internal void set_value(string attributeValue)
      {
         CLRAttribute.Value = attributeValue;
      }

      protected internal IDOMElement get_ownerElement()
      {
         // The owner is wrapped again through MakeNode on each call, and the result is cast to
         // IDOMElement.
         return (IDOMElement)Units.ClrXmlDom.MakeNode(CLRAttribute.OwnerElement);
      }

      public XmlAttribute CLRAttribute
      {
         get { return GetCLRAttribute(); }
      }

      string IDOMAttr.name { get { return get_name(); } }
      WordBool IDOMAttr.specified { get { return get_specified(); } }
      string IDOMAttr.value { get { return get_value(); } set { set_value(value); } }
      IDOMElement IDOMAttr.ownerElement { get { return get_ownerElement(); } }
   }

   public partial class TCLRDOMEntity : TCLRDOMNode, IDOMEntity
   {
      public TCLRDOMEntity(XmlNode ANode) : base(ANode)
      {
      }

      internal XmlEntity GetCLREntity()
      {
         // As with attributes, the cast only succeeds for XmlEntity nodes.
         return (XmlEntity)CLRNode;
      }

      protected internal string get_publicId()
      {
         return CLREntity.PublicId;
      }

      protected internal string get_systemId()
      {
         return CLREntity.SystemId;
      }

      protected internal string get_notationName()
      {
         return CLREntity.NotationName;
      }

      public XmlEntity CLREntity
      {
         get { return GetCLREntity(); }
      }

      string IDOMEntity.publicId { get { return get_publicId(); } }
      string IDOMEntity.systemId { get { return get_systemId(); } }
      string IDOMEntity.notationName { get { return get_notationName(); } }
   }

   public partial class TCLRDOMNotation : TCLRDOMNode, IDOMNotation
   {
      public TCLRDOMNotation(XmlNode ANode) : base(ANode)
      {
      }

      internal XmlNotation GetCLRNotation()
      {
         // The cast only succeeds for XmlNotation nodes.
         return (XmlNotation)CLRNode;
      }

      protected internal string get_publicId()
      {
         return CLRNotation.PublicId;
      }

      protected internal string get_systemId()
      {
         return CLRNotation.SystemId;
      }

      public XmlNotation CLRNotation
      {
         get { return GetCLRNotation(); }
      }

      string IDOMNotation.publicId { get { return get_publicId(); } }
      string IDOMNotation.systemId { get { return get_systemId(); } }
   }

   public class TCLRDOMImplementationFactory : TDOMVendor
   {
      public override IDOMImplementation DOMImplementation()
      {
         return new TCLRDOMImplementation(null);
      }

      public override string Description()
      {
         // The name under which this vendor identifies itself.
         return "CLRXML";
      }
   }
}
