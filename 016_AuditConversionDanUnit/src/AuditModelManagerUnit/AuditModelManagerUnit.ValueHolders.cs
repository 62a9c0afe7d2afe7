/*
 * Wraps a form id, an XML document and an audit storage unit, each in its own value type.
 * ModelFormId is declared partial, so its members can be split over several declarations.
 */
using System;
using MvModelManagerUnit;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using AuditStorageUnit;

namespace AuditModelManagerUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal partial struct ModelFormId
	{
		public String FormId;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ModelDocument
	{
		public IXMLDocument Document;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ModelAuditStorage
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
} /* namespace AuditModelManagerUnit */
