/*
 * Pairs four XML DOM wrapper classes (text, processing instruction, entity reference and element)
 * each with a singleton metaclass object that describes it. Each metaclass records its wrapper's
 * runtime type handle and links to a parent metaclass, so the metaclass chain follows the
 * wrapper's base classes. Its Create method wraps an XmlNode in a new wrapper of that class. Each
 * static constructor publishes the singleton before it forces the wrapper type's own static
 * initialisation.
 */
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
    public partial class MetaTCLRDOMText : TCLRDOMCharacterData.MetaTCLRDOMCharacterData {
      static MetaTCLRDOMText() {
        Instance = new TCLRDOMText.MetaTCLRDOMText();
        // RunClassConstructor runs the wrapper's type initializer at most once, and Instance is
        // already assigned here, so that initializer finds it set if it reads it.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMText).TypeHandle);
      }
      public MetaTCLRDOMText() {
        // The type handle ties this metaclass to the concrete class that its Create builds.
        this.FInstanceTypeHandle = typeof(TCLRDOMText).TypeHandle;
        // Text derives from character data, so its parent link is the character-data metaclass and
        // not the node metaclass that the other three use.
        this.FClassParent = TCLRDOMCharacterData.MetaTCLRDOMCharacterData.Instance;
      }
      /// <summary>
      /// Each call builds a new wrapper, so wrapping the same XmlNode twice gives two distinct
      /// objects, returned as object for the caller to cast.
      /// </summary>
      public override object Create(XmlNode ANode) {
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
    public partial class MetaTCLRDOMProcessingInstruction : TCLRDOMNode.MetaTCLRDOMNode {
      /// <summary>
      /// Same order as TCLRDOMText.MetaTCLRDOMText: store into bq, then run the wrapper's static constructor.
      /// </summary>
      static MetaTCLRDOMProcessingInstruction() {
        Instance = new TCLRDOMProcessingInstruction.MetaTCLRDOMProcessingInstruction();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMProcessingInstruction).TypeHandle);
      }
      public MetaTCLRDOMProcessingInstruction() {
        this.FInstanceTypeHandle = typeof(TCLRDOMProcessingInstruction).TypeHandle;
        // The parent link matches the wrapper's direct base class TCLRDOMNode.
        this.FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance;
      }
      public override object Create(XmlNode ANode) {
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
    public partial class MetaTCLRDOMEntityReference : TCLRDOMNode.MetaTCLRDOMNode {
      static MetaTCLRDOMEntityReference() {
        Instance = new TCLRDOMEntityReference.MetaTCLRDOMEntityReference();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMEntityReference).TypeHandle);
      }
      public MetaTCLRDOMEntityReference() {
        this.FInstanceTypeHandle = typeof(TCLRDOMEntityReference).TypeHandle;
        this.FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance;
      }
      /// <summary>
      /// The node's own type is not checked here, so which metaclass is called decides the wrapper
      /// class.
      /// </summary>
      public override object Create(XmlNode ANode) {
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
    public partial class MetaTCLRDOMElement : TCLRDOMNode.MetaTCLRDOMNode {
      static MetaTCLRDOMElement() {
        Instance = new TCLRDOMElement.MetaTCLRDOMElement();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMElement).TypeHandle);
      }
      public MetaTCLRDOMElement() {
        this.FInstanceTypeHandle = typeof(TCLRDOMElement).TypeHandle;
        this.FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance;
      }
      /// <summary>
      /// An ANode that is not an element is still wrapped as TCLRDOMElement, because nothing here
      /// checks its node type.
      /// </summary>
      public override object Create(XmlNode ANode) {
        object o = new TCLRDOMElement(ANode);
        return o;
      }
    }
  }
}
