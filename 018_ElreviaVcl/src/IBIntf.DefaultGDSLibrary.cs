// The InterBase client library (gds32.dll) of IBIntf's DefaultGDSLibrary: every isc_* entry point goes through
// P/Invoke to Firebird's libfbclient.so.2, which serves the same API.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.IBIntf")]
	public partial class DefaultGDSLibrary : IGDSLibrary
	{
		internal const string FBClient = "libfbclient.so.2";
		[DllImport(FBClient)] static extern int isc_get_client_major_version();
		[DllImport(FBClient)] static extern int isc_get_client_minor_version();
		[DllImport(FBClient)] static extern void isc_get_client_version(IntPtr buffer);
		[DllImport(FBClient)] static extern int isc_event_block(IntPtr event_buffer, IntPtr result_buffer, ushort id_count,
			IntPtr e1, IntPtr e2, IntPtr e3, IntPtr e4, IntPtr e5, IntPtr e6, IntPtr e7, IntPtr e8, IntPtr e9, IntPtr e10,
			IntPtr e11, IntPtr e12, IntPtr e13, IntPtr e14, IntPtr e15);

		public void LoadIBLibrary()
		{
			try
			{
				IBIntf.IBClientVersion = (Currency)(isc_get_client_major_version() + isc_get_client_minor_version() / 10.0);
				IBIntf.IBLibraryAvailable = true;
			}
			catch (DllNotFoundException)
			{
				IBIntf.IBLibraryAvailable = false;
			}
			catch (EntryPointNotFoundException)
			{
				IBIntf.IBLibraryAvailable = false;
			}
		}

		public bool TryIBLoad()
		{
			if (!IBIntf.IBLibraryAvailable)
				LoadIBLibrary();
			return IBIntf.IBLibraryAvailable;
		}

		public void CheckIBLoaded()
		{
			if (!TryIBLoad())
				IB.IBError(TIBClientError.ibxeInterBaseMissing, new object[] { null });
		}

		public Currency GetIBClientVersion()
		{
			CheckIBLoaded();
			return IBIntf.IBClientVersion;
		}

		int IGDSLibrary.isc_event_block(IntPtr event_buffer, IntPtr result_buffer, ushort id_count, params IntPtr[] event_list)
		{
			CheckIBLoaded();
			IntPtr[] e = new IntPtr[15];
			Array.Copy(event_list, e, System.Math.Min(event_list.Length, 15));
			return isc_event_block(event_buffer, result_buffer, id_count, e[0], e[1], e[2], e[3], e[4], e[5], e[6], e[7], e[8], e[9], e[10], e[11], e[12], e[13], e[14]);
		}

		[DllImport(FBClient)] static extern int isc_attach_database(System.IntPtr status_vector, short db_name_length, System.IntPtr db_name, System.IntPtr db_handle, short parm_buffer_length, System.IntPtr parm_buffer);
		[DllImport(FBClient)] static extern int isc_array_gen_sdl2(System.IntPtr status_vector, System.IntPtr isc_array_desc, System.IntPtr isc_arg3, System.IntPtr isc_arg4, System.IntPtr isc_arg5);
		[DllImport(FBClient)] static extern int isc_array_get_slice(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr dest_array, int slice_length);
		[DllImport(FBClient)] static extern int isc_array_get_slice2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr dest_array, int slice_length);
		[DllImport(FBClient)] static extern int isc_array_lookup_bounds(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor);
		[DllImport(FBClient)] static extern int isc_array_lookup_bounds2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor);
		[DllImport(FBClient)] static extern int isc_array_lookup_desc(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor);
		[DllImport(FBClient)] static extern int isc_array_lookup_desc2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor);
		[DllImport(FBClient)] static extern int isc_array_set_desc(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr sql_dtype, System.IntPtr sql_length, System.IntPtr sql_dimensions, System.IntPtr descriptor);
		[DllImport(FBClient)] static extern int isc_array_set_desc2(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr sql_dtype, System.IntPtr sql_length, System.IntPtr sql_dimensions, System.IntPtr descriptor);
		[DllImport(FBClient)] static extern int isc_array_put_slice(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr source_array, System.IntPtr slice_length);
		[DllImport(FBClient)] static extern int isc_array_put_slice2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr source_array, System.IntPtr slice_length);
		[DllImport(FBClient)] static extern void isc_blob_default_desc(System.IntPtr descriptor, System.IntPtr table_name, System.IntPtr column_name);
		[DllImport(FBClient)] static extern void isc_blob_default_desc2(System.IntPtr descriptor, System.IntPtr table_name, System.IntPtr column_name);
		[DllImport(FBClient)] static extern int isc_blob_gen_bpb(System.IntPtr status_vector, System.IntPtr to_descriptor, System.IntPtr from_descriptor, ushort bpb_buffer_length, System.IntPtr bpb_buffer, System.IntPtr bpb_length);
		[DllImport(FBClient)] static extern int isc_blob_gen_bpb2(System.IntPtr status_vector, System.IntPtr to_descriptor, System.IntPtr from_descriptor, ushort bpb_buffer_length, System.IntPtr bpb_buffer, System.IntPtr bpb_length);
		[DllImport(FBClient)] static extern int isc_blob_info(System.IntPtr status_vector, System.IntPtr blob_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer);
		[DllImport(FBClient)] static extern int isc_blob_lookup_desc(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor, System.IntPtr global);
		[DllImport(FBClient)] static extern int isc_blob_lookup_desc2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor, System.IntPtr global);
		[DllImport(FBClient)] static extern int isc_blob_set_desc(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, short subtype, short charset, short segment_size, System.IntPtr descriptor);
		[DllImport(FBClient)] static extern int isc_blob_set_desc2(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, short subtype, short charset, short segment_size, System.IntPtr descriptor);
		[DllImport(FBClient)] static extern int isc_cancel_blob(System.IntPtr status_vector, System.IntPtr blob_handle);
		[DllImport(FBClient)] static extern int isc_cancel_events(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr event_id);
		[DllImport(FBClient)] static extern int isc_close_blob(System.IntPtr status_vector, System.IntPtr blob_handle);
		[DllImport(FBClient)] static extern int isc_commit_retaining(System.IntPtr status_vector, System.IntPtr tran_handle);
		[DllImport(FBClient)] static extern int isc_commit_transaction(System.IntPtr status_vector, System.IntPtr tran_handle);
		[DllImport(FBClient)] static extern int isc_create_blob2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, System.IntPtr blob_handle, System.IntPtr blob_id, short bpb_length, System.IntPtr bpb_address);
		[DllImport(FBClient)] static extern int isc_database_info(System.IntPtr status_vector, System.IntPtr db_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer);
		[DllImport(FBClient)] static extern void isc_decode_date(IntPtr ib_date, ref TCTimeStructure tm_date);
		[DllImport(FBClient)] static extern void isc_decode_sql_date(IntPtr ib_date, ref TCTimeStructure tm_date);
		[DllImport(FBClient)] static extern void isc_decode_sql_time(IntPtr ib_time, ref TCTimeStructure tm_date);
		[DllImport(FBClient)] static extern void isc_decode_timestamp(IntPtr ib_timestamp, System.IntPtr tm_date);
		[DllImport(FBClient)] static extern int isc_detach_database(System.IntPtr status_vector, System.IntPtr db_handle);
		[DllImport(FBClient)] static extern int isc_drop_database(System.IntPtr status_vector, System.IntPtr db_handle);
		[DllImport(FBClient)] static extern int isc_dsql_alloc_statement2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr stmt_handle);
		[DllImport(FBClient)] static extern int isc_dsql_describe(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda);
		[DllImport(FBClient)] static extern int isc_dsql_describe_bind(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda);
		[DllImport(FBClient)] static extern int isc_dsql_execute(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda);
		[DllImport(FBClient)] static extern int isc_dsql_execute2(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort dialect, System.IntPtr in_xsqlda, System.IntPtr out_xsqlda);
		[DllImport(FBClient)] static extern int isc_dsql_execute_immediate(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, ushort length, System.IntPtr statement, ushort dialect, System.IntPtr xsqlda);
		[DllImport(FBClient)] static extern int isc_dsql_fetch(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda);
		[DllImport(FBClient)] static extern int isc_dsql_free_statement(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort options);
		[DllImport(FBClient)] static extern int isc_dsql_prepare(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort length, System.IntPtr statement, ushort dialect, System.IntPtr xsqlda);
		[DllImport(FBClient)] static extern int isc_dsql_set_cursor_name(System.IntPtr status_vector, System.IntPtr stmt_handle, System.IntPtr cursor_name, ushort _type);
		[DllImport(FBClient)] static extern int isc_dsql_sql_info(System.IntPtr status_vector, System.IntPtr stmt_handle, short item_length, System.IntPtr items, short buffer_length, System.IntPtr buffer);
		[DllImport(FBClient)] static extern void isc_encode_date(ref TCTimeStructure tm_date, IntPtr ib_date);
		[DllImport(FBClient)] static extern void isc_encode_sql_date(ref TCTimeStructure tm_date, IntPtr ib_date);
		[DllImport(FBClient)] static extern void isc_encode_sql_time(ref TCTimeStructure tm_date, IntPtr ib_time);
		[DllImport(FBClient)] static extern void isc_encode_timestamp(System.IntPtr tm_date, System.IntPtr ib_timestamp);
		[DllImport(FBClient)] static extern void isc_event_counts(System.IntPtr status_vector, short buffer_length, System.IntPtr event_buffer, System.IntPtr result_buffer);
		[DllImport(FBClient)] static extern int isc_free(System.IntPtr isc_arg1);
		[DllImport(FBClient)] static extern int isc_get_segment(System.IntPtr status_vector, System.IntPtr blob_handle, System.IntPtr actual_seg_length, ushort seg_buffer_length, System.IntPtr seg_buffer);
		[DllImport(FBClient)] static extern int isc_interprete(System.IntPtr buffer, System.IntPtr status_vector);
		[DllImport(FBClient)] static extern int isc_open_blob2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, System.IntPtr blob_handle, System.IntPtr blob_id, short bpb_length, System.IntPtr bpb_buffer);
		[DllImport(FBClient)] static extern int isc_prepare_transaction2(System.IntPtr status_vector, System.IntPtr tran_handle, short msg_length, System.IntPtr msg);
		[DllImport(FBClient)] static extern int isc_put_segment(System.IntPtr status_vector, System.IntPtr blob_handle, ushort seg_buffer_len, System.IntPtr seg_buffer);
		[DllImport(FBClient)] static extern int isc_que_events(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr event_id, short length, System.IntPtr event_buffer, TISC_CALLBACK event_function, System.IntPtr event_function_arg);
		[DllImport(FBClient)] static extern int isc_release_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name);
		[DllImport(FBClient)] static extern int isc_rollback_retaining(System.IntPtr status_vector, System.IntPtr tran_handle);
		[DllImport(FBClient)] static extern int isc_rollback_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name, ushort Option);
		[DllImport(FBClient)] static extern int isc_rollback_transaction(System.IntPtr status_vector, System.IntPtr tran_handle);
		[DllImport(FBClient)] static extern int isc_start_multiple(System.IntPtr status_vector, System.IntPtr tran_handle, short db_handle_count, System.IntPtr teb_vector_address);
		[DllImport(FBClient)] static extern int isc_start_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name);
		[DllImport(FBClient)] static extern int isc_sqlcode(System.IntPtr status_vector);
		[DllImport(FBClient)] static extern void isc_sql_interprete(short sqlcode, System.IntPtr buffer, short buffer_length);
		[DllImport(FBClient)] static extern int isc_vax_integer(System.IntPtr buffer, short length);
		[DllImport(FBClient)] static extern int isc_add_user(System.IntPtr status_vector, System.IntPtr user_sec_data);
		[DllImport(FBClient)] static extern int isc_delete_user(System.IntPtr status_vector, System.IntPtr user_sec_data);
		[DllImport(FBClient)] static extern int isc_modify_user(System.IntPtr status_vector, System.IntPtr user_sec_data);
		[DllImport(FBClient)] static extern int isc_prepare_transaction(System.IntPtr status_vector, System.IntPtr tran_handle);
		[DllImport(FBClient)] static extern int BLOB_put(char isc_arg1, System.IntPtr isc_arg2);
		[DllImport(FBClient)] static extern int BLOB_get(IntPtr isc_arg1);
		[DllImport(FBClient)] static extern int isc_service_attach(System.IntPtr status_vector, ushort isc_arg2, System.IntPtr isc_arg3, System.IntPtr service_handle, ushort isc_arg5, System.IntPtr isc_arg6);
		[DllImport(FBClient)] static extern int isc_service_detach(System.IntPtr status_vector, System.IntPtr service_handle);
		[DllImport(FBClient)] static extern int isc_service_query(System.IntPtr status_vector, System.IntPtr service_handle, System.IntPtr recv_handle, ushort isc_arg4, System.IntPtr isc_arg5, ushort isc_arg6, System.IntPtr isc_arg7, ushort isc_arg8, System.IntPtr isc_arg9);
		[DllImport(FBClient)] static extern int isc_service_start(System.IntPtr status_vector, System.IntPtr service_handle, System.IntPtr recv_handle, ushort isc_arg4, System.IntPtr isc_arg5);
		[DllImport(FBClient)] static extern int isc_transaction_info(System.IntPtr status_vector, System.IntPtr tran_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer);

		int IGDSLibrary.isc_attach_database(System.IntPtr status_vector, short db_name_length, System.IntPtr db_name, System.IntPtr db_handle, short parm_buffer_length, System.IntPtr parm_buffer) { CheckIBLoaded(); return isc_attach_database(status_vector, db_name_length, db_name, db_handle, parm_buffer_length, parm_buffer); }
		int IGDSLibrary.isc_array_gen_sdl2(System.IntPtr status_vector, System.IntPtr isc_array_desc, System.IntPtr isc_arg3, System.IntPtr isc_arg4, System.IntPtr isc_arg5) { CheckIBLoaded(); return isc_array_gen_sdl2(status_vector, isc_array_desc, isc_arg3, isc_arg4, isc_arg5); }
		int IGDSLibrary.isc_array_get_slice(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr dest_array, int slice_length) { CheckIBLoaded(); return isc_array_get_slice(status_vector, db_handle, trans_handle, array_id, descriptor, dest_array, slice_length); }
		int IGDSLibrary.isc_array_get_slice2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr dest_array, int slice_length) { CheckIBLoaded(); return isc_array_get_slice2(status_vector, db_handle, trans_handle, array_id, descriptor, dest_array, slice_length); }
		int IGDSLibrary.isc_array_lookup_bounds(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor) { CheckIBLoaded(); return isc_array_lookup_bounds(status_vector, db_handle, trans_handle, table_name, column_name, descriptor); }
		int IGDSLibrary.isc_array_lookup_bounds2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor) { CheckIBLoaded(); return isc_array_lookup_bounds2(status_vector, db_handle, trans_handle, table_name, column_name, descriptor); }
		int IGDSLibrary.isc_array_lookup_desc(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor) { CheckIBLoaded(); return isc_array_lookup_desc(status_vector, db_handle, trans_handle, table_name, column_name, descriptor); }
		int IGDSLibrary.isc_array_lookup_desc2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor) { CheckIBLoaded(); return isc_array_lookup_desc2(status_vector, db_handle, trans_handle, table_name, column_name, descriptor); }
		int IGDSLibrary.isc_array_set_desc(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr sql_dtype, System.IntPtr sql_length, System.IntPtr sql_dimensions, System.IntPtr descriptor) { CheckIBLoaded(); return isc_array_set_desc(status_vector, table_name, column_name, sql_dtype, sql_length, sql_dimensions, descriptor); }
		int IGDSLibrary.isc_array_set_desc2(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr sql_dtype, System.IntPtr sql_length, System.IntPtr sql_dimensions, System.IntPtr descriptor) { CheckIBLoaded(); return isc_array_set_desc2(status_vector, table_name, column_name, sql_dtype, sql_length, sql_dimensions, descriptor); }
		int IGDSLibrary.isc_array_put_slice(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr source_array, System.IntPtr slice_length) { CheckIBLoaded(); return isc_array_put_slice(status_vector, db_handle, trans_handle, array_id, descriptor, source_array, slice_length); }
		int IGDSLibrary.isc_array_put_slice2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr source_array, System.IntPtr slice_length) { CheckIBLoaded(); return isc_array_put_slice2(status_vector, db_handle, trans_handle, array_id, descriptor, source_array, slice_length); }
		void IGDSLibrary.isc_blob_default_desc(System.IntPtr descriptor, System.IntPtr table_name, System.IntPtr column_name) { CheckIBLoaded(); isc_blob_default_desc(descriptor, table_name, column_name); }
		void IGDSLibrary.isc_blob_default_desc2(System.IntPtr descriptor, System.IntPtr table_name, System.IntPtr column_name) { CheckIBLoaded(); isc_blob_default_desc2(descriptor, table_name, column_name); }
		int IGDSLibrary.isc_blob_gen_bpb(System.IntPtr status_vector, System.IntPtr to_descriptor, System.IntPtr from_descriptor, ushort bpb_buffer_length, System.IntPtr bpb_buffer, System.IntPtr bpb_length) { CheckIBLoaded(); return isc_blob_gen_bpb(status_vector, to_descriptor, from_descriptor, bpb_buffer_length, bpb_buffer, bpb_length); }
		int IGDSLibrary.isc_blob_gen_bpb2(System.IntPtr status_vector, System.IntPtr to_descriptor, System.IntPtr from_descriptor, ushort bpb_buffer_length, System.IntPtr bpb_buffer, System.IntPtr bpb_length) { CheckIBLoaded(); return isc_blob_gen_bpb2(status_vector, to_descriptor, from_descriptor, bpb_buffer_length, bpb_buffer, bpb_length); }
		int IGDSLibrary.isc_blob_info(System.IntPtr status_vector, System.IntPtr blob_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer) { CheckIBLoaded(); return isc_blob_info(status_vector, blob_handle, item_list_buffer_length, item_list_buffer, result_buffer_length, result_buffer); }
		int IGDSLibrary.isc_blob_lookup_desc(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor, System.IntPtr global) { CheckIBLoaded(); return isc_blob_lookup_desc(status_vector, db_handle, trans_handle, table_name, column_name, descriptor, global); }
		int IGDSLibrary.isc_blob_lookup_desc2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor, System.IntPtr global) { CheckIBLoaded(); return isc_blob_lookup_desc2(status_vector, db_handle, trans_handle, table_name, column_name, descriptor, global); }
		int IGDSLibrary.isc_blob_set_desc(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, short subtype, short charset, short segment_size, System.IntPtr descriptor) { CheckIBLoaded(); return isc_blob_set_desc(status_vector, table_name, column_name, subtype, charset, segment_size, descriptor); }
		int IGDSLibrary.isc_blob_set_desc2(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, short subtype, short charset, short segment_size, System.IntPtr descriptor) { CheckIBLoaded(); return isc_blob_set_desc2(status_vector, table_name, column_name, subtype, charset, segment_size, descriptor); }
		int IGDSLibrary.isc_cancel_blob(System.IntPtr status_vector, System.IntPtr blob_handle) { CheckIBLoaded(); return isc_cancel_blob(status_vector, blob_handle); }
		int IGDSLibrary.isc_cancel_events(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr event_id) { CheckIBLoaded(); return isc_cancel_events(status_vector, db_handle, event_id); }
		int IGDSLibrary.isc_close_blob(System.IntPtr status_vector, System.IntPtr blob_handle) { CheckIBLoaded(); return isc_close_blob(status_vector, blob_handle); }
		int IGDSLibrary.isc_commit_retaining(System.IntPtr status_vector, System.IntPtr tran_handle) { CheckIBLoaded(); return isc_commit_retaining(status_vector, tran_handle); }
		int IGDSLibrary.isc_commit_transaction(System.IntPtr status_vector, System.IntPtr tran_handle) { CheckIBLoaded(); return isc_commit_transaction(status_vector, tran_handle); }
		int IGDSLibrary.isc_create_blob2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, System.IntPtr blob_handle, System.IntPtr blob_id, short bpb_length, System.IntPtr bpb_address) { CheckIBLoaded(); return isc_create_blob2(status_vector, db_handle, tran_handle, blob_handle, blob_id, bpb_length, bpb_address); }
		int IGDSLibrary.isc_database_info(System.IntPtr status_vector, System.IntPtr db_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer) { CheckIBLoaded(); return isc_database_info(status_vector, db_handle, item_list_buffer_length, item_list_buffer, result_buffer_length, result_buffer); }
		void IGDSLibrary.isc_decode_date(IntPtr ib_date, ref TCTimeStructure tm_date) { CheckIBLoaded(); isc_decode_date(ib_date, ref tm_date); }
		void IGDSLibrary.isc_decode_sql_date(IntPtr ib_date, ref TCTimeStructure tm_date) { CheckIBLoaded(); isc_decode_sql_date(ib_date, ref tm_date); }
		void IGDSLibrary.isc_decode_sql_time(IntPtr ib_time, ref TCTimeStructure tm_date) { CheckIBLoaded(); isc_decode_sql_time(ib_time, ref tm_date); }
		void IGDSLibrary.isc_decode_timestamp(IntPtr ib_timestamp, System.IntPtr tm_date) { CheckIBLoaded(); isc_decode_timestamp(ib_timestamp, tm_date); }
		int IGDSLibrary.isc_detach_database(System.IntPtr status_vector, System.IntPtr db_handle) { CheckIBLoaded(); return isc_detach_database(status_vector, db_handle); }
		int IGDSLibrary.isc_drop_database(System.IntPtr status_vector, System.IntPtr db_handle) { CheckIBLoaded(); return isc_drop_database(status_vector, db_handle); }
		int IGDSLibrary.isc_dsql_alloc_statement2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr stmt_handle) { CheckIBLoaded(); return isc_dsql_alloc_statement2(status_vector, db_handle, stmt_handle); }
		int IGDSLibrary.isc_dsql_describe(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda) { CheckIBLoaded(); return isc_dsql_describe(status_vector, stmt_handle, dialect, xsqlda); }
		int IGDSLibrary.isc_dsql_describe_bind(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda) { CheckIBLoaded(); return isc_dsql_describe_bind(status_vector, stmt_handle, dialect, xsqlda); }
		int IGDSLibrary.isc_dsql_execute(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda) { CheckIBLoaded(); return isc_dsql_execute(status_vector, tran_handle, stmt_handle, dialect, xsqlda); }
		int IGDSLibrary.isc_dsql_execute2(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort dialect, System.IntPtr in_xsqlda, System.IntPtr out_xsqlda) { CheckIBLoaded(); return isc_dsql_execute2(status_vector, tran_handle, stmt_handle, dialect, in_xsqlda, out_xsqlda); }
		int IGDSLibrary.isc_dsql_execute_immediate(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, ushort length, System.IntPtr statement, ushort dialect, System.IntPtr xsqlda) { CheckIBLoaded(); return isc_dsql_execute_immediate(status_vector, db_handle, tran_handle, length, statement, dialect, xsqlda); }
		int IGDSLibrary.isc_dsql_fetch(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda) { CheckIBLoaded(); return isc_dsql_fetch(status_vector, stmt_handle, dialect, xsqlda); }
		int IGDSLibrary.isc_dsql_free_statement(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort options) { CheckIBLoaded(); return isc_dsql_free_statement(status_vector, stmt_handle, options); }
		int IGDSLibrary.isc_dsql_prepare(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort length, System.IntPtr statement, ushort dialect, System.IntPtr xsqlda) { CheckIBLoaded(); return isc_dsql_prepare(status_vector, tran_handle, stmt_handle, length, statement, dialect, xsqlda); }
		int IGDSLibrary.isc_dsql_set_cursor_name(System.IntPtr status_vector, System.IntPtr stmt_handle, System.IntPtr cursor_name, ushort _type) { CheckIBLoaded(); return isc_dsql_set_cursor_name(status_vector, stmt_handle, cursor_name, _type); }
		int IGDSLibrary.isc_dsql_sql_info(System.IntPtr status_vector, System.IntPtr stmt_handle, short item_length, System.IntPtr items, short buffer_length, System.IntPtr buffer) { CheckIBLoaded(); return isc_dsql_sql_info(status_vector, stmt_handle, item_length, items, buffer_length, buffer); }
		void IGDSLibrary.isc_encode_date(ref TCTimeStructure tm_date, IntPtr ib_date) { CheckIBLoaded(); isc_encode_date(ref tm_date, ib_date); }
		void IGDSLibrary.isc_encode_sql_date(ref TCTimeStructure tm_date, IntPtr ib_date) { CheckIBLoaded(); isc_encode_sql_date(ref tm_date, ib_date); }
		void IGDSLibrary.isc_encode_sql_time(ref TCTimeStructure tm_date, IntPtr ib_time) { CheckIBLoaded(); isc_encode_sql_time(ref tm_date, ib_time); }
		void IGDSLibrary.isc_encode_timestamp(System.IntPtr tm_date, System.IntPtr ib_timestamp) { CheckIBLoaded(); isc_encode_timestamp(tm_date, ib_timestamp); }
		void IGDSLibrary.isc_event_counts(System.IntPtr status_vector, short buffer_length, System.IntPtr event_buffer, System.IntPtr result_buffer) { CheckIBLoaded(); isc_event_counts(status_vector, buffer_length, event_buffer, result_buffer); }
		int IGDSLibrary.isc_free(System.IntPtr isc_arg1) { CheckIBLoaded(); return isc_free(isc_arg1); }
		int IGDSLibrary.isc_get_segment(System.IntPtr status_vector, System.IntPtr blob_handle, System.IntPtr actual_seg_length, ushort seg_buffer_length, System.IntPtr seg_buffer) { CheckIBLoaded(); return isc_get_segment(status_vector, blob_handle, actual_seg_length, seg_buffer_length, seg_buffer); }
		int IGDSLibrary.isc_interprete(System.IntPtr buffer, System.IntPtr status_vector) { CheckIBLoaded(); return isc_interprete(buffer, status_vector); }
		int IGDSLibrary.isc_open_blob2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, System.IntPtr blob_handle, System.IntPtr blob_id, short bpb_length, System.IntPtr bpb_buffer) { CheckIBLoaded(); return isc_open_blob2(status_vector, db_handle, tran_handle, blob_handle, blob_id, bpb_length, bpb_buffer); }
		int IGDSLibrary.isc_prepare_transaction2(System.IntPtr status_vector, System.IntPtr tran_handle, short msg_length, System.IntPtr msg) { CheckIBLoaded(); return isc_prepare_transaction2(status_vector, tran_handle, msg_length, msg); }
		int IGDSLibrary.isc_put_segment(System.IntPtr status_vector, System.IntPtr blob_handle, ushort seg_buffer_len, System.IntPtr seg_buffer) { CheckIBLoaded(); return isc_put_segment(status_vector, blob_handle, seg_buffer_len, seg_buffer); }
		int IGDSLibrary.isc_que_events(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr event_id, short length, System.IntPtr event_buffer, TISC_CALLBACK event_function, System.IntPtr event_function_arg) { CheckIBLoaded(); return isc_que_events(status_vector, db_handle, event_id, length, event_buffer, event_function, event_function_arg); }
		int IGDSLibrary.isc_release_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name) { CheckIBLoaded(); return isc_release_savepoint(status_vector, tran_handle, tran_name); }
		int IGDSLibrary.isc_rollback_retaining(System.IntPtr status_vector, System.IntPtr tran_handle) { CheckIBLoaded(); return isc_rollback_retaining(status_vector, tran_handle); }
		int IGDSLibrary.isc_rollback_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name, ushort Option) { CheckIBLoaded(); return isc_rollback_savepoint(status_vector, tran_handle, tran_name, Option); }
		int IGDSLibrary.isc_rollback_transaction(System.IntPtr status_vector, System.IntPtr tran_handle) { CheckIBLoaded(); return isc_rollback_transaction(status_vector, tran_handle); }
		int IGDSLibrary.isc_start_multiple(System.IntPtr status_vector, System.IntPtr tran_handle, short db_handle_count, System.IntPtr teb_vector_address) { CheckIBLoaded(); return isc_start_multiple(status_vector, tran_handle, db_handle_count, teb_vector_address); }
		int IGDSLibrary.isc_start_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name) { CheckIBLoaded(); return isc_start_savepoint(status_vector, tran_handle, tran_name); }
		int IGDSLibrary.isc_sqlcode(System.IntPtr status_vector) { CheckIBLoaded(); return isc_sqlcode(status_vector); }
		void IGDSLibrary.isc_sql_interprete(short sqlcode, System.IntPtr buffer, short buffer_length) { CheckIBLoaded(); isc_sql_interprete(sqlcode, buffer, buffer_length); }
		int IGDSLibrary.isc_vax_integer(System.IntPtr buffer, short length) { CheckIBLoaded(); return isc_vax_integer(buffer, length); }
		int IGDSLibrary.isc_add_user(System.IntPtr status_vector, System.IntPtr user_sec_data) { CheckIBLoaded(); return isc_add_user(status_vector, user_sec_data); }
		int IGDSLibrary.isc_delete_user(System.IntPtr status_vector, System.IntPtr user_sec_data) { CheckIBLoaded(); return isc_delete_user(status_vector, user_sec_data); }
		int IGDSLibrary.isc_modify_user(System.IntPtr status_vector, System.IntPtr user_sec_data) { CheckIBLoaded(); return isc_modify_user(status_vector, user_sec_data); }
		int IGDSLibrary.isc_prepare_transaction(System.IntPtr status_vector, System.IntPtr tran_handle) { CheckIBLoaded(); return isc_prepare_transaction(status_vector, tran_handle); }
		int IGDSLibrary.BLOB_put(char isc_arg1, System.IntPtr isc_arg2) { CheckIBLoaded(); return BLOB_put(isc_arg1, isc_arg2); }
		int IGDSLibrary.BLOB_get(IntPtr isc_arg1) { CheckIBLoaded(); return BLOB_get(isc_arg1); }
		int IGDSLibrary.isc_service_attach(System.IntPtr status_vector, ushort isc_arg2, System.IntPtr isc_arg3, System.IntPtr service_handle, ushort isc_arg5, System.IntPtr isc_arg6) { CheckIBLoaded(); return isc_service_attach(status_vector, isc_arg2, isc_arg3, service_handle, isc_arg5, isc_arg6); }
		int IGDSLibrary.isc_service_detach(System.IntPtr status_vector, System.IntPtr service_handle) { CheckIBLoaded(); return isc_service_detach(status_vector, service_handle); }
		int IGDSLibrary.isc_service_query(System.IntPtr status_vector, System.IntPtr service_handle, System.IntPtr recv_handle, ushort isc_arg4, System.IntPtr isc_arg5, ushort isc_arg6, System.IntPtr isc_arg7, ushort isc_arg8, System.IntPtr isc_arg9) { CheckIBLoaded(); return isc_service_query(status_vector, service_handle, recv_handle, isc_arg4, isc_arg5, isc_arg6, isc_arg7, isc_arg8, isc_arg9); }
		int IGDSLibrary.isc_service_start(System.IntPtr status_vector, System.IntPtr service_handle, System.IntPtr recv_handle, ushort isc_arg4, System.IntPtr isc_arg5) { CheckIBLoaded(); return isc_service_start(status_vector, service_handle, recv_handle, isc_arg4, isc_arg5); }
		void IGDSLibrary.isc_get_client_version(System.IntPtr buffer) { CheckIBLoaded(); isc_get_client_version(buffer); }
		int IGDSLibrary.isc_get_client_major_version() { CheckIBLoaded(); return isc_get_client_major_version(); }
		int IGDSLibrary.isc_get_client_minor_version() { CheckIBLoaded(); return isc_get_client_minor_version(); }
		int IGDSLibrary.isc_transaction_info(System.IntPtr status_vector, System.IntPtr tran_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer) { CheckIBLoaded(); return isc_transaction_info(status_vector, tran_handle, item_list_buffer_length, item_list_buffer, result_buffer_length, result_buffer); }
	}
}
