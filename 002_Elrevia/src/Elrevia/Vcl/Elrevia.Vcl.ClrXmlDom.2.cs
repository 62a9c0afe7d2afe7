using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace Elrevia.Vcl {
  [TUnitName("Elrevia.Vcl.ClrXmlDom")]
  public partial class TCLRDOMText : TCLRDOMCharacterData, IDOMText, IDOMNode, IDOMCharacterData {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class r : TCLRDOMCharacterData.p {
      /// <summary>
      /// Runs once per AppDomain. It stores the single helper in bp first, then forces
      /// TCLRDOMText's static constructor, so that class is initialized whenever this helper is
      /// used first. RunClassConstructor does nothing if it already ran.
      /// </summary>
      static r() {
        bp = new TCLRDOMText.r();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMText).TypeHandle);
      }
      public r() {
        this.FInstanceTypeHandle = typeof(TCLRDOMText).TypeHandle;
        // The parent must match the wrapper's base class: TCLRDOMCharacterData here, TCLRDOMNode
        // for the other wrappers.
        this.FClassParent = TCLRDOMCharacterData.p.bn;
      }
      /// <summary>
      /// Each call builds a separate wrapper. ANode is passed on without a check, including null.
      /// </summary>
      public override object __n44d8890f883820620ec58307(XmlNode ANode) {
        object o = new TCLRDOMText(ANode);
        return o;
      }
    }
  }
}

namespace Elrevia.Vcl {
  [TUnitName("Elrevia.Vcl.ClrXmlDom")]
  public partial class TCLRDOMProcessingInstruction : TCLRDOMNode, IDOMProcessingInstruction, IDOMNode {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class s : TCLRDOMNode.c {
      /// <summary>
      /// Same order as TCLRDOMText.r: store into bq, then run the wrapper's static constructor.
      /// </summary>
      static s() {
        bq = new TCLRDOMProcessingInstruction.s();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMProcessingInstruction).TypeHandle);
      }
      public s() {
        this.FInstanceTypeHandle = typeof(TCLRDOMProcessingInstruction).TypeHandle;
        this.FClassParent = TCLRDOMNode.c.bb;
      }
      public override object __n44d8890f883820620ec58307(XmlNode ANode) {
        object o = new TCLRDOMProcessingInstruction(ANode);
        return o;
      }
    }
  }
}

namespace Elrevia.Vcl {
  [TUnitName("Elrevia.Vcl.ClrXmlDom")]
  public partial class TCLRDOMEntityReference : TCLRDOMNode, IDOMEntityReference, IDOMNode {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class t : TCLRDOMNode.c {
      /// <summary>
      /// Same order: store into br, then run the wrapper's static constructor.
      /// </summary>
      static t() {
        br = new TCLRDOMEntityReference.t();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMEntityReference).TypeHandle);
      }
      public t() {
        this.FInstanceTypeHandle = typeof(TCLRDOMEntityReference).TypeHandle;
        this.FClassParent = TCLRDOMNode.c.bb;
      }
      public override object __n44d8890f883820620ec58307(XmlNode ANode) {
        object o = new TCLRDOMEntityReference(ANode);
        return o;
      }
    }
  }
}

namespace Elrevia.Vcl {
  [TUnitName("Elrevia.Vcl.ClrXmlDom")]
  public partial class TCLRDOMElement : TCLRDOMNode, IDOMElement, IDOMNode {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class u : TCLRDOMNode.c {
      /// <summary>
      /// Same order: store into bs, then run the wrapper's static constructor.
      /// </summary>
      static u() {
        bs = new TCLRDOMElement.u();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMElement).TypeHandle);
      }
      public u() {
        this.FInstanceTypeHandle = typeof(TCLRDOMElement).TypeHandle;
        this.FClassParent = TCLRDOMNode.c.bb;
      }
      public override object __n44d8890f883820620ec58307(XmlNode ANode) {
        object o = new TCLRDOMElement(ANode);
        return o;
      }
    }
  }
}
