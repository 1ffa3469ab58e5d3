-- Stand-in for the tenant's InventoryCloud server: the tenant's data it starts with, loaded into a new store.
-- Item type ids are WtItemType (Inventory 2147483635, Kit 2147483637, Assembly 2147483638, Service 2147483639);
-- track-by type ids are WtTrackbyTypeId (1001 serial number, 1002 lot, 1003 date code).

-- Server settings
INSERT INTO settings (name, value) VALUES ('supported_app_version', '1.4');
INSERT INTO settings (name, value) VALUES ('newest_app_version', '1.4');

-- Sites and locations
INSERT INTO sites (site_id, site_name) VALUES (1, 'Main Warehouse');
INSERT INTO sites (site_id, site_name) VALUES (2, 'North Store');
INSERT INTO locations (location_id, location_code, site_id, location_sequence, location_zone, location_sellable, guid, sync_status, created_by_user_id) VALUES (1, 'A-01', 1, 1, 0, 1, 'loc-1', 0, 0);
INSERT INTO locations (location_id, location_code, site_id, location_sequence, location_zone, location_sellable, guid, sync_status, created_by_user_id) VALUES (2, 'A-02', 1, 2, 0, 1, 'loc-2', 0, 0);
INSERT INTO locations (location_id, location_code, site_id, location_sequence, location_zone, location_sellable, guid, sync_status, created_by_user_id) VALUES (3, 'RECEIVING', 1, 3, 0, 0, 'loc-3', 0, 0);
INSERT INTO locations (location_id, location_code, site_id, location_sequence, location_zone, location_sellable, guid, sync_status, created_by_user_id) VALUES (4, 'N-01', 2, 1, 0, 1, 'loc-4', 0, 0);
INSERT INTO locations (location_id, location_code, site_id, location_sequence, location_zone, location_sellable, guid, sync_status, created_by_user_id) VALUES (5, 'N-02', 2, 2, 0, 1, 'loc-5', 0, 0);

-- Units of measure: a box holds 12 each
INSERT INTO uom (uom_id, uom_name, uom_abbreviation, uom_discrete, uom_type_id) VALUES (1, 'Each', 'EA', 'T', 1);
INSERT INTO uom (uom_id, uom_name, uom_abbreviation, uom_discrete, uom_type_id) VALUES (2, 'Box', 'BX', 'T', 1);
INSERT INTO uom_conversion (uom_id, related_uom_id, uom_conversion_factor) VALUES (2, 1, 12);

-- Category, manufacturer, suppliers, customers, an employee
INSERT INTO category (category_id, category_description, guid, sync_status, created_by_user_id) VALUES (1, 'General', 'cat-1', 0, 0);
INSERT INTO manufacturers (manufacturer_id, manufacturer_name, guid, sync_status, created_by_user_id) VALUES (1, 'Acme Manufacturing', 'man-1', 0, 0);
INSERT INTO suppliers (supplier_id, supplier_number, supplier_name, guid, sync_status, created_by_user_id) VALUES (1, 'SUP-001', 'Northwind Supply', 'sup-1', 0, 0);
INSERT INTO suppliers (supplier_id, supplier_number, supplier_name, guid, sync_status, created_by_user_id) VALUES (2, 'SUP-002', 'Contoso Parts', 'sup-2', 0, 0);
INSERT INTO customers (customer_id, customer_number, customer_first_name, customer_last_name, company_name, guid, sync_status, created_by_user_id) VALUES (1, 'CUST-001', 'John', 'Smith', 'Smith Hardware', 'cus-1', 0, 0);
INSERT INTO customers (customer_id, customer_number, customer_first_name, customer_last_name, company_name, guid, sync_status, created_by_user_id) VALUES (2, 'CUST-002', 'Mary', 'Jones', 'Jones Builders', 'cus-2', 0, 0);
INSERT INTO employees (employee_id, employee_number, employee_first_name, employee_last_name, sync_status) VALUES (1, 'EMP-001', 'Pat', 'Taylor', 0);

-- Items: 1 plain, 2 serial-tracked, 3 lot-tracked, 4 date-code-tracked, 5 kit, 6 assembly, 7 plain (a component), 8 service
INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) VALUES (1, 2147483635, 'WIDGET-100', 'W100', 'Widget', 1, 1, 0, 2.5, 0, 'F', 'F', '', 'itm-1', 0, 1);
INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) VALUES (2, 2147483635, 'DRILL-200', 'D200', 'Cordless drill (serial numbers)', 1, 1, 14, 89, 0, 'F', 'F', 'DRL-#####', 'itm-2', 0, 1);
INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) VALUES (3, 2147483635, 'PAINT-300', 'P300', 'Paint, 1 gallon (lots)', 1, 1, 0, 12.5, 0, 'F', 'F', '', 'itm-3', 0, 1);
INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) VALUES (4, 2147483635, 'GLUE-400', 'G400', 'Glue (date codes)', 1, 1, 0, 3.75, 0, 'F', 'F', '', 'itm-4', 0, 1);
INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) VALUES (5, 2147483637, 'KIT-500', 'K500', 'Widget kit', 1, 1, 0, 6, 0, 'F', 'F', '', 'itm-5', 0, 1);
INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) VALUES (6, 2147483638, 'ASSY-600', 'A600', 'Widget assembly', 1, 1, 0, 11, 0, 'F', 'F', '', 'itm-6', 0, 1);
INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) VALUES (7, 2147483635, 'BOLT-700', 'B700', 'Bolt', 1, 1, 0, 0.1, 0, 'F', 'F', '', 'itm-7', 0, 1);
INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) VALUES (8, 2147483639, 'SERVICE-800', 'S800', 'Installation service', 1, 0, 0, 40, 0, 'F', 'F', '', 'itm-8', 0, 1);

-- Bills of materials: the kit and the assembly are made of widgets and bolts
INSERT INTO item_bom (item_bom_id, item_id, sub_item_id, sub_item_qty) VALUES (1, 5, 1, 2);
INSERT INTO item_bom (item_bom_id, item_id, sub_item_id, sub_item_qty) VALUES (2, 5, 7, 1);
INSERT INTO item_bom (item_bom_id, item_id, sub_item_id, sub_item_qty) VALUES (3, 6, 1, 4);
INSERT INTO item_bom (item_bom_id, item_id, sub_item_id, sub_item_qty) VALUES (4, 6, 7, 2);

-- Track-by types and the tracked items
INSERT INTO trackby_type (trackby_type_id, trackby_type_name, all_trans_type, max_allow_qty, DCF_id) VALUES (1001, 'Serial Number', '', 1, 0);
INSERT INTO trackby_type (trackby_type_id, trackby_type_name, all_trans_type, max_allow_qty, DCF_id) VALUES (1002, 'Lot', '', 0, 0);
INSERT INTO trackby_type (trackby_type_id, trackby_type_name, all_trans_type, max_allow_qty, DCF_id) VALUES (1003, 'Date Code', '', 0, 0);
INSERT INTO item_trackby_type (item_id, trackby_type_id, guid, sync_status) VALUES (2, 1001, 'itt-2', 0);
INSERT INTO item_trackby_type (item_id, trackby_type_id, guid, sync_status) VALUES (3, 1002, 'itt-3', 0);
INSERT INTO item_trackby_type (item_id, trackby_type_id, guid, sync_status) VALUES (4, 1003, 'itt-4', 0);
INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (1, 2, 1001, 'DRL-00001', 'trk-1', 0);
INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (2, 2, 1001, 'DRL-00002', 'trk-2', 0);
INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (3, 2, 1001, 'DRL-00003', 'trk-3', 0);
INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (4, 3, 1002, 'LOT-A1', 'trk-4', 0);
INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (5, 3, 1002, 'LOT-B2', 'trk-5', 0);
INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (6, 4, 1003, '2027-06-30', 'trk-6', 0);
INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (7, 4, 1003, '2027-12-31', 'trk-7', 0);

-- Stock on hand (trackby_id 0: not tracked)
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (1, 1, 0, 0, 100, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (1, 4, 0, 0, 25, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (2, 1, 1, 0, 1, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (2, 1, 2, 0, 1, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (2, 2, 3, 0, 1, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (3, 1, 4, 0, 40, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (3, 4, 5, 0, 15, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (4, 2, 6, 0, 30, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (4, 2, 7, 0, 10, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (6, 1, 0, 0, 5, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (7, 1, 0, 0, 500, 0);
INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (7, 2, 0, 0, 200, 0);

-- Primary locations and suppliers of items
INSERT INTO item_primary_location (item_id, site_id, location_id) VALUES (1, 1, 1);
INSERT INTO item_primary_location (item_id, site_id, location_id) VALUES (7, 1, 1);
INSERT INTO item_supplier (item_id, supplier_id, supplier_sku, supplier_price, uom_id) VALUES (1, 1, 'NW-WID-100', 2.25, 1);
INSERT INTO item_supplier (item_id, supplier_id, supplier_sku, supplier_price, uom_id) VALUES (7, 2, 'CP-BOLT-BX', 1.1, 2);

-- Adjust reasons (adjust_reason: 0 by count, 1 adjust down, 2 adjust up)
INSERT INTO reason_adjust (reason_id, sort_order, adjust_code, adjust_reason) VALUES (1, 1, 'CYCLE COUNT', 0);
INSERT INTO reason_adjust (reason_id, sort_order, adjust_code, adjust_reason) VALUES (2, 2, 'DAMAGED', 1);
INSERT INTO reason_adjust (reason_id, sort_order, adjust_code, adjust_reason) VALUES (3, 3, 'EXPIRED', 1);
INSERT INTO reason_adjust (reason_id, sort_order, adjust_code, adjust_reason) VALUES (4, 4, 'FOUND', 2);

-- An open audit window over both sites
INSERT INTO audit_window (audit_window_id, audit_window_name, audit_window_desc, audit_window_start_date, audit_window_end_date) VALUES (1, 'YEAR END', 'Year-end count', '2026-01-01 00:00:00', '2030-12-31 23:59:59');
INSERT INTO audit_window_site (audit_window_id, site_id) VALUES (1, 1);
INSERT INTO audit_window_site (audit_window_id, site_id) VALUES (1, 2);

-- Custom fields on items: a pick list, and a required text
INSERT INTO DCF (DCF_id, form_id, DCF_type_id, DCF_label, DCF_data_type, DCF_required, DCF_visible, DCF_decimal_place, DCF_first_as_default, DCF_allow_other_value) VALUES (1, 10201, 1, 'Color', 8, '0', '1', 0, '0', '0');
INSERT INTO DCF (DCF_id, form_id, DCF_type_id, DCF_label, DCF_data_type, DCF_required, DCF_visible, DCF_decimal_place, DCF_first_as_default, DCF_allow_other_value) VALUES (2, 10201, 1, 'Shelf', 1, '1', '1', 0, '0', '1');
INSERT INTO DCF_pick_list_value (DCFplv_id, DCF_id, DCF_plv_value, DCFplv_display_order) VALUES (1, 1, 'Red', 1);
INSERT INTO DCF_pick_list_value (DCFplv_id, DCF_id, DCF_plv_value, DCFplv_display_order) VALUES (2, 1, 'Blue', 2);
INSERT INTO DCF_value (DCF_id, DCF_value_association_id, DCF_text_value, sync_status, guid) VALUES (1, 1, 'Red', 0, 'dcv-1');
INSERT INTO DCF_value (DCF_id, DCF_value_association_id, DCF_text_value, sync_status, guid) VALUES (2, 1, 'S-12', 0, 'dcv-2');
INSERT INTO DCF_value (DCF_id, DCF_value_association_id, DCF_text_value, sync_status, guid) VALUES (2, 3, 'S-30', 0, 'dcv-3');

-- Parameters (one row)
INSERT INTO parms (sync_date, data_version, default_site_id, to_site_id, audit_on, allow_over_receive, allow_over_pick, decimal_place, cost_decimal_place, require_signature, max_delta_download_windows, max_query_size, perform_blind_audit, hide_cost) VALUES ('2026-01-01 00:00:00', 0, 1, 0, '1', '0', '0', 2, 2, 'no', 250, 500, 'F', 'F');

-- Roles: 1 administrator (every privilege, all sites), 2 clerk (Add, Remove, Move, Details; Main Warehouse only)
INSERT INTO roles (role_id, role_access_all_sites, role_access_all_asset_types, role_access_new_sites, role_access_new_asset_types) VALUES (1, '1', '1', '1', '1');
INSERT INTO roles (role_id, role_access_all_sites, role_access_all_asset_types, role_access_new_sites, role_access_new_asset_types) VALUES (2, '0', '1', '0', '1');
INSERT INTO role_sites (role_id, site_id) VALUES (1, 1);
INSERT INTO role_sites (role_id, site_id) VALUES (1, 2);
INSERT INTO role_sites (role_id, site_id) VALUES (2, 1);
-- form_id: WtFormType with privilege_type_id 100 (Allow); WtFormId (Customer 104, Manufacturer 105, Location 108, Supplier 109, Department 118) with 200 (Create)
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10201, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10202, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10203, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10204, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10205, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10206, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10207, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10213, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10214, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10215, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10216, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10251, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10252, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 10253, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 11204, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 11205, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 104, 200);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 105, 200);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 108, 200);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 109, 200);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (1, 118, 200);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (2, 10251, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (2, 10252, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (2, 10207, 100);
INSERT INTO role_privilege (role_id, form_id, privilege_type_id) VALUES (2, 10215, 100);

-- Accounts: admin / admin (role 1, all sites), clerk / clerk (role 2, working site 1)
INSERT INTO accounts (user_id, user_logon, password, role_id, working_sites) VALUES ('a1b2c3d4-0000-4000-8000-000000000001', 'admin', 'admin', 1, '');
INSERT INTO accounts (user_id, user_logon, password, role_id, working_sites) VALUES ('a1b2c3d4-0000-4000-8000-000000000002', 'clerk', 'clerk', 2, '1');

-- Orders: purchase order PO-1001 from Northwind Supply, pick order SO-2001 for Smith Hardware (both open)
INSERT INTO server_orders (order_id, order_type_id, order_number, order_status_id, order_priority_id, supplier_id, customer_id, date_due) VALUES (1, 1, 'PO-1001', 2, 1, 1, 0, '2027-01-15 00:00:00');
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (1, 1, 1, 50, 0, 1, 0, 2.25);
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (2, 1, 2, 3, 0, 1, 0, 89);
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (3, 1, 3, 20, 0, 1, 0, 12.5);
INSERT INTO server_orders (order_id, order_type_id, order_number, order_status_id, order_priority_id, supplier_id, customer_id, date_due) VALUES (2, 8, 'SO-2001', 2, 1, 0, 1, '2027-01-20 00:00:00');
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (4, 2, 1, 10, 0, 1, 0, 4);
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (5, 2, 4, 5, 0, 1, 0, 6);
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (6, 2, 2, 1, 0, 1, 0, 129);
-- Pick order SO-2002 for Jones Builders: one KIT-500, its own line (kit_order_line_id = itself) and its components' lines
INSERT INTO server_orders (order_id, order_type_id, order_number, order_status_id, order_priority_id, supplier_id, customer_id, date_due) VALUES (3, 8, 'SO-2002', 2, 1, 0, 2, '2027-01-25 00:00:00');
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (7, 3, 5, 1, 0, 1, 7, 15);
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (8, 3, 1, 2, 0, 1, 7, 0);
INSERT INTO server_order_lines (order_line_id, order_id, item_id, quantity_requested, quantity_complete, uom_id, kit_order_line_id, item_price) VALUES (9, 3, 7, 1, 0, 1, 7, 0);
