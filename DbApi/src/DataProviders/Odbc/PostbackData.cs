/*
 * Writes shipping results for one order back into a user-configured ODBC table as an INSERT, an
 * UPDATE or a custom query. Each entry point checks that postback is enabled, rebuilds the
 * PostbackField list from the field map, turns its source (print result XML, a shipment or a
 * fulfillment) into values keyed by OdbcFieldId, and calls BuildQueryString. In table mode
 * GetColumnDataTypes runs before SetFieldValues, because the column types it reads decide date
 * formatting and quoting. Values are embedded in the SQL as literals, with single quotes doubled
 * by EscapedString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Text;
using DbApi.Profiles;
using SmuiOrig;

namespace DbApi.DataProviders.Odbc
{
    /// <summary>
    /// Holds one mapped column: the internal field id and its type, the user's column name, the
    /// formatted value to write, and the column type read from the target table. Value stays null
    /// when no source value was produced, and null values are left out of INSERT and UPDATE
    /// statements.
    /// </summary>
    internal class PostbackField
    {
        internal readonly OdbcFieldId DaltedorFieldId;
        internal readonly string UserFieldName;
        internal readonly Type DaltedorFieldType;
        internal string Value;
        /// <summary>
        /// Set only by PostbackData.GetColumnDataTypes when a returned column name matches
        /// UserFieldName, ignoring case. It stays null in custom-query mode.
        /// </summary>
        internal Type UserFieldType;

        internal PostbackField( OdbcFieldId id, string name )
        {
            DaltedorFieldId = id;
            UserFieldName = name;
            DaltedorFieldType = OdbcProvider.GetDaltedorFieldType( id );
        }

        /// <summary>
        /// A null UserFieldType matches none of these types, so a column whose type was never read
        /// is treated as text and quoted.
        /// </summary>
        internal bool NeedsQuotes()
        {
            bool needsQuotes = ( UserFieldType != typeof( int ) &&
                UserFieldType != typeof( decimal ) &&
                UserFieldType != typeof( double ) &&
                UserFieldType != typeof( byte ) &&
                UserFieldType != typeof( bool ) &&
                UserFieldType != typeof( float ) &&
                UserFieldType != typeof( long ) );

            return needsQuotes;
        }

        internal string AsEscapedString()
        {
            return PostbackData.EscapedString( Value );
        }

        /// <summary>
        /// Parses with the current culture. A null Value and a failed parse both give null, which
        /// BuildCustomQuery passes to the query's typed replace method.
        /// </summary>
        internal DateTime? AsDateTime()
        {
            DateTime? dateTime = null;

            if ( Value != null )
            {
                try
                {
                    dateTime = DateTime.Parse( Value );
                }
                catch ( Exception )
                {
                }
            }

            return dateTime;
        }

        /// <summary>
        /// Same contract as AsDateTime: a current-culture parse that gives null on null input or on
        /// failure.
        /// </summary>
        internal decimal? AsDecimal()
        {
            decimal? decimalValue = null;

            if ( Value != null )
            {
                try
                {
                    decimalValue = decimal.Parse( Value );
                }
                catch ( Exception )
                {
                }
            }

            return decimalValue;
        }

        internal double? AsDouble()
        {
            double? doubleValue = null;

            if ( Value != null )
            {
                try
                {
                    doubleValue = double.Parse( Value );
                }
                catch ( Exception )
                {
                }
            }

            return doubleValue;
        }
    }

    internal class PostbackData
    {
        /// <summary>
        /// Rebuilt by InitializeFields at the start of every postback, so values and column types
        /// from one order never carry over to the next.
        /// </summary>
        private List<PostbackField> fields = new List<PostbackField>();
        private Profile profile;
        private OdbcProvider provider;
        /// <summary>
        /// Column name mapped to OdbcFieldId.OrderId, used in every WHERE clause. If the map has no
        /// OrderId entry, it keeps whatever an earlier call on this instance set, or null.
        /// </summary>
        private string orderIdColumnName;

        internal PostbackData( Profile profile, OdbcProvider provider )
        {
            this.profile = profile;
            this.provider = provider;
        }

        /// <summary>
        /// Uses the caller's open connection and does not close it. The statement runs immediately,
        /// so a failure surfaces as the exception from ExecuteNonQuery.
        /// </summary>
        internal void OptimizedPostback( OdbcConnection connection, LordezoDocument printResultsXml, string orderId )
        {
            if ( ! this.provider.PostbackEnabled )
            {
                SmuiApi.LogMessage( string.Format( "Postback is disabled in profile {0}", this.profile.Name ) );
                return;
            }

            this.InitializeFields( this.provider.PostbackFieldMap );

            Dictionary<OdbcFieldId, string> values = this.GetPrintResultValues( printResultsXml, orderId );

            string queryString = this.BuildQueryString( connection, orderId, values );

            using( OdbcCommand cmd = new OdbcCommand( queryString, connection ) )
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same flow as OptimizedPostback, with values taken from a shipment instead of print
        /// results.
        /// </summary>
        internal void OptimizedPostbackShipments( OdbcConnection connection, ShipStationOrder.ShipStationShipment shipment, string orderId )
        {
            if ( !this.provider.PostbackEnabled )
            {
                SmuiApi.LogMessage( string.Format( "Postback is disabled in profile {0}", this.profile.Name ) );
                return;
            }

            this.InitializeFields( this.provider.PostbackFieldMap );

            Dictionary<OdbcFieldId, string> values = this.GetShipmentResultValues( shipment, orderId );

            string queryString = this.BuildQueryString( connection, orderId, values );

            using ( OdbcCommand cmd = new OdbcCommand( queryString, connection ) )
            {
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Same flow as OptimizedPostback, with values taken from a fulfillment.
        /// </summary>
        internal void OptimizedPostbackFulFilments( OdbcConnection connection, ShipStationOrder.ShipStationFulFillment fulfillment, string orderId )
        {
            if ( !this.provider.PostbackEnabled )
            {
                SmuiApi.LogMessage( string.Format( "Postback is disabled in profile {0}", this.profile.Name ) );
                return;
            }

            this.InitializeFields( this.provider.PostbackFieldMap );

            Dictionary<OdbcFieldId, string> values = this.GetFulFillmentResultValues( fulfillment, orderId );

            string queryString = this.BuildQueryString( connection, orderId, values );

            using ( OdbcCommand cmd = new OdbcCommand( queryString, connection ) )
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens and disposes its own connection from the postback data source's connection string,
        /// unlike the Optimized variants, which use the caller's connection.
        /// </summary>
        internal void OldPostback( LordezoDocument printResultsXml, string orderId )
        {
            if ( ! this.provider.PostbackEnabled )
            {
                SmuiApi.LogMessage( string.Format( "Postback is disabled in profile {0}", this.profile.Name ) );
                return;
            }

            this.InitializeFields( this.provider.PostbackFieldMap );

            Dictionary<OdbcFieldId, string> values = this.GetPrintResultValues( printResultsXml, orderId );

            using( OdbcConnection connection = new OdbcConnection( this.provider.Postback.DataSource.ActiveConnectionString ) )
            {
                connection.Open();
                
                string queryString = this.BuildQueryString( connection, orderId, values );
                
                using( OdbcCommand cmd = new OdbcCommand( queryString, connection ) )
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Creates one PostbackField per map entry in the map's key order. That order becomes the
        /// column order in the probe SELECT, the INSERT and the UPDATE.
        /// </summary>
        private void InitializeFields( FieldIdMap fieldMap )
        {
            this.fields.Clear();

            foreach ( OdbcFieldId fieldId in fieldMap.Keys )
            {
                string fieldName = fieldMap[fieldId];
                SmuiApi.LogMessage( string.Format( "Creating a PostbackField ID: {1} Name:  {0}", fieldName, fieldId.ToString() ) );
                PostbackField field = new PostbackField( fieldId, fieldName );
                SmuiApi.LogMessage( string.Format( "Created a PostbackField ID: {1} Name:  {0}", fieldName, fieldId.ToString() ) );
                this.fields.Add( field );

                if ( fieldId == OdbcFieldId.OrderId )
                {
                    this.orderIdColumnName = fieldMap[fieldId];
                }
            }
        }

        /// <summary>
        /// Custom mode skips the schema probe, so fields keep a null UserFieldType. In table mode
        /// the probe must come first, because SetFieldValues calls GetDate, which reads
        /// UserFieldType. An append-only postback always inserts, even when the order row exists.
        /// </summary>
        private string BuildQueryString( OdbcConnection connection, string orderId, Dictionary<OdbcFieldId, string> values )
        {
            string queryString;

            if ( this.provider.UseCustomQueries )
            {
                this.SetFieldValues( values );
                queryString = this.BuildCustomQuery();
            }
            else
            {
                bool recordExists = this.GetColumnDataTypes( connection, orderId );
                this.SetFieldValues( values );

                if ( this.provider.Postback.PostbackIsAppendOnly || ! recordExists )
                {
                    queryString = this.BuildInsertQueryString( connection );
                }
                else
                {
                    queryString = this.BuildUpdateQueryString( connection, orderId );
                }
            }

            return queryString;
        }

        /// <summary>
        /// Returns true once a probe query returns a row for the order. Column types are copied
        /// from the result schema even when no row comes back. A query that throws is skipped, with
        /// recordExists reset to false.
        /// </summary>
        private bool GetColumnDataTypes( OdbcConnection connection, string orderId )
        {
            bool recordExists = false;

            OdbcCommandBuilder ocb = new OdbcCommandBuilder();

            string[] queryStrings = this.BuildDataTypeQueries( connection, orderId, ocb );

            foreach ( var queryString in queryStrings )
            {
                OdbcCommand cmd = null;
                OdbcDataReader reader = null;

                try
                {
                    cmd = new OdbcCommand( queryString, connection );
                    reader = cmd.ExecuteReader( CommandBehavior.SingleRow );

                    /*
                     * It's possible for a row to be returned but not actually contain any data,
                     * such as if the row does not exist.
                     * 
                     * Some DBMS are OK with that, but others throw an exception when accessing the
                     * result fields. (This is especially true with ExecuteScalar.)
                     * 
                     * Call Read to get the first row and that updates HasRows.
                     */
                    reader.Read();
                    recordExists = reader.HasRows;

                    // Names are matched case-insensitively against what the driver reports. A
                    // field with no matching column keeps a null UserFieldType and is quoted
                    // later.
                    for ( int i = 0; i < reader.FieldCount; i++ )
                    {
                        string fieldName = reader.GetName( i );

                        foreach ( var field in this.fields )
                        {
                            if ( string.Compare( fieldName, field.UserFieldName, true ) == 0 )
                            {
                                field.UserFieldType = reader.GetFieldType( i );
                                break;
                            }
                        }
                    }
                }
                catch ( Exception )
                {
                    recordExists = false;
                }
                finally
                {
                    if ( reader != null )
                    {
                        reader.Close();
                    }
                }

                // The first query that finds the row wins. If neither does, the types read by the
                // last query that ran successfully remain.
                if ( recordExists )
                {
                    break;
                }
            }

            return recordExists;
        }

        /// <summary>
        /// Get PostbackData field values from print results Xml.
        /// </summary>
        /// <param name="printResultsXml"></param>
        /// <param name="orderId"></param>
        private Dictionary<OdbcFieldId, string> GetPrintResultValues( LordezoDocument printResultsXml, string orderId )
        {
            // Each id is added whether or not the profile maps it. SetFieldValues later looks up
            // only the ids that have a PostbackField. Weight is taken in ounces, which GetWeight
            // expects.
            Dictionary<OdbcFieldId, string> values = new Dictionary<OdbcFieldId, string>();

            PrintResultXml printXml = new PrintResultXml( printResultsXml );

            string mailClass;
            string mailpiece;
            // Mail class and mailpiece come out raw here. GetMappedMailClass and
            // GetMappedMailpiece later translate them into profile codes.
            printXml.GetMailClassMailpiece( out mailClass, out mailpiece );

            values.Add( OdbcFieldId.OrderId, orderId );
            values.Add( OdbcFieldId.CostCode, printXml.CostCode );
            values.Add( OdbcFieldId.InsuranceFee, printXml.InsuranceFee );
            values.Add( OdbcFieldId.InsuredValue, printXml.InsuredValue );
            values.Add( OdbcFieldId.MailClass, mailClass );
            values.Add( OdbcFieldId.MailDate, printXml.MailDate );
            values.Add( OdbcFieldId.Mailpiece, mailpiece );
            values.Add( OdbcFieldId.PostageAmount, printXml.PostageAmount );
            values.Add( OdbcFieldId.PrintDate, printXml.PrintDate );
            values.Add( OdbcFieldId.RecipientAddress1, printXml.RecipientAddress1 );
            values.Add( OdbcFieldId.RecipientAddress2, printXml.RecipientAddress2 );
            values.Add( OdbcFieldId.RecipientCity, printXml.RecipientCity );
            values.Add( OdbcFieldId.RecipientCompany, printXml.RecipientCompany );
            values.Add( OdbcFieldId.RecipientCountry, printXml.RecipientCountry );
            values.Add( OdbcFieldId.RecipientEmail, printXml.RecipientEmail );
            values.Add( OdbcFieldId.RecipientFirstName, printXml.RecipientFirstName );
            values.Add( OdbcFieldId.RecipientFullName, printXml.RecipientFullName );
            values.Add( OdbcFieldId.RecipientLastName, printXml.RecipientLastName );
            values.Add( OdbcFieldId.RecipientPhone, printXml.RecipientPhone );
            values.Add( OdbcFieldId.RecipientState, printXml.RecipientState );
            values.Add( OdbcFieldId.RecipientZip, printXml.RecipientZip );
            values.Add( OdbcFieldId.Status, printXml.Status );
            values.Add( OdbcFieldId.TrackingNumber, printXml.TrackingNumber );
            values.Add( OdbcFieldId.TransactionId, printXml.TransactionId );
            values.Add( OdbcFieldId.Weight, printXml.WeightOz );
            values.Add( OdbcFieldId.PrintedMessage, printXml.PrintedMessage );

            return values;
        }
        /// <summary>
        /// Get PostbackData field values from a fulfillment.
        /// </summary>
        /// <param name="fulfillment"></param>
        /// <param name="orderId"></param>
        private Dictionary<OdbcFieldId, string> GetFulFillmentResultValues(ShipStationOrder.ShipStationFulFillment fulfillment, string orderId)
        {
            // Supplies no insurance, mail class, mailpiece or weight, so fields mapped to those
            // stay null and are left out. PostageAmount comes from the fulfillment fee and Carrier
            // from the carrier code.
            Dictionary<OdbcFieldId, string> values = new Dictionary<OdbcFieldId, string>();

            values.Add(OdbcFieldId.OrderId, orderId);
            values.Add(OdbcFieldId.MailDate, fulfillment.shipDate);
            values.Add(OdbcFieldId.PostageAmount, fulfillment.fulfillmentFee.ToString());
            values.Add(OdbcFieldId.PrintDate, fulfillment.createDate);
            values.Add(OdbcFieldId.RecipientAddress1, fulfillment.shipTo.street1);
            values.Add(OdbcFieldId.RecipientAddress2, fulfillment.shipTo.street2);
            values.Add(OdbcFieldId.RecipientCity, fulfillment.shipTo.city);
            values.Add(OdbcFieldId.RecipientCompany, fulfillment.shipTo.company);
            values.Add(OdbcFieldId.RecipientCountry, fulfillment.shipTo.country);
            values.Add(OdbcFieldId.RecipientFullName, fulfillment.shipTo.name);
            values.Add(OdbcFieldId.RecipientPhone, fulfillment.shipTo.phone);
            values.Add(OdbcFieldId.RecipientState, fulfillment.shipTo.state);
            values.Add(OdbcFieldId.RecipientZip, fulfillment.shipTo.postalCode);
            // Status is added only when the profile defines a non-empty Shipped code. Otherwise a
            // mapped status column stays null and is not written.
            GetStatusValue(ref values);
            values.Add(OdbcFieldId.TrackingNumber, fulfillment.trackingNumber);
            values.Add(OdbcFieldId.Carrier, fulfillment.carrierCode);

            return values;
        }

        /// <summary>
        /// A missing or empty Shipped entry adds nothing. Any exception is logged and swallowed, so
        /// the rest of the postback still runs.
        /// </summary>
        private void GetStatusValue(ref Dictionary<OdbcFieldId, string> values)
        {
            try
            {
                if (provider.Import.StatusCodesPBSS.ContainsKey("Shipped"))
                {
                    string shippedStatusCode = provider.Import.StatusCodesPBSS["Shipped"];

                    if (!string.IsNullOrEmpty(shippedStatusCode))
                    {
                        values.Add(OdbcFieldId.Status, shippedStatusCode);
                    }
                }
                
            }
            catch(Exception ex)
            {
                SmuiApi.LogMessage(ex);
            }
        }

        /// <summary>
        /// Get PostbackData field values from a shipment.
        /// </summary>
        /// <param name="shipments"></param>
        /// <param name="orderId"></param>
        private Dictionary<OdbcFieldId, string> GetShipmentResultValues( ShipStationOrder.ShipStationShipment shipments, string orderId )
        {
            // Mailpiece and PackageType both come from packageCode. Weight goes through GetWeight,
            // which treats its input as ounces.
            Dictionary<OdbcFieldId, string> values = new Dictionary<OdbcFieldId, string>();

            values.Add( OdbcFieldId.OrderId, orderId );
            values.Add(OdbcFieldId.InsuranceFee, shipments.insuranceCost.ToString());
            values.Add(OdbcFieldId.InsuredValue, shipments.insuranceOptions.insuredValue.ToString());
            values.Add(OdbcFieldId.MailClass, shipments.serviceCode);
            values.Add( OdbcFieldId.MailDate, shipments.shipDate );
            values.Add(OdbcFieldId.Mailpiece, shipments.packageCode);
            values.Add(OdbcFieldId.PostageAmount, shipments.shipmentCost.ToString());
            values.Add(OdbcFieldId.PrintDate, shipments.createDate.ToString());
            values.Add(OdbcFieldId.RecipientAddress1, shipments.shipTo.street1);
            values.Add(OdbcFieldId.RecipientAddress2, shipments.shipTo.street2);
            values.Add(OdbcFieldId.RecipientCity, shipments.shipTo.city);
            values.Add(OdbcFieldId.RecipientCompany, shipments.shipTo.company);
            values.Add(OdbcFieldId.RecipientCountry, shipments.shipTo.country);
            values.Add(OdbcFieldId.RecipientFullName, shipments.shipTo.name);
            values.Add(OdbcFieldId.RecipientPhone, shipments.shipTo.phone);
            values.Add(OdbcFieldId.RecipientState, shipments.shipTo.state);
            values.Add(OdbcFieldId.RecipientZip, shipments.shipTo.postalCode);
            GetStatusValue(ref values);
            values.Add(OdbcFieldId.TrackingNumber, shipments.trackingNumber);
            values.Add(OdbcFieldId.PackageType, shipments.packageCode);
            values.Add(OdbcFieldId.Carrier, shipments.carrierCode);
            values.Add(OdbcFieldId.Weight, shipments.weight.value.ToString());

            return values;
        }

        /// <summary>
        /// Only fields whose id appears in values are set; the rest keep the null from
        /// construction. Every case ends with continue, so each branch moves straight to the next
        /// field.
        /// </summary>
        private void SetFieldValues( Dictionary<OdbcFieldId, string> values )
        {
            foreach ( PostbackField field in this.fields )
            {
                string v;

                if ( values.TryGetValue( field.DaltedorFieldId, out v ) )
                {
                    switch ( field.DaltedorFieldId )
                    {
                        case OdbcFieldId.MailClass:
                            // An unmapped mail class yields null and its column is omitted. An
                            // unmapped mailpiece, in the next case, is written as an empty string
                            // instead.
                            field.Value = this.GetMappedMailClass( v );
                            continue;
                        case OdbcFieldId.Mailpiece:
                            field.Value = this.GetMappedMailpiece( v );
                            if ( field.Value == null )
                            {
                                field.Value = "";
                            }
                            continue;
                        case OdbcFieldId.MailDate:
                            field.Value = this.GetDate( field, v, this.provider.MailDateFormat );
                            continue;
                        case OdbcFieldId.PrintDate:
                            field.Value = this.GetDate( field, v, this.provider.PrintDateFormat );
                            continue;
                        case OdbcFieldId.Weight:
                            field.Value = this.GetWeight( v );
                            continue;
                        // The default label shares this section with TrackingService and
                        // PackageValue, so every id without special handling passes its value
                        // through unchanged.
                        default:
                        case OdbcFieldId.TrackingService:
                        case OdbcFieldId.PackageValue:
                            field.Value = v;
                            continue;
                    }
                }
            }
        }

        private string GetWeight( string value )
        {
            // SMUI returns weight in oz
            string postbackValue = null;

            try
            {
                if ( ! string.IsNullOrEmpty( value ) )
                {
                    if ( this.provider.WeightUnit == WeightUnit.Ounces )
                    {
                        postbackValue = value;
                    }
                    else
                    {
                        // convert oz to pounds
                        postbackValue = ( Convert.ToDouble( value ) / 16 ).ToString();
                    }
                }
            }
            catch ( Exception )
            {
            }

            return postbackValue;
        }

        /// <summary>
        /// Parses with the current culture. A target column read as DateTime gets the fixed pattern
        /// MM/dd/yyyy HH:mm:ss, whose slashes .NET replaces with the culture's date separator.
        /// Other columns, and all custom queries, get the provider's format. A parse failure
        /// returns null and the column is omitted.
        /// </summary>
        private string GetDate( PostbackField field, string value, string format )
        {
            string dateValue = null;

            try
            {
                DateTime dt = DateTime.Parse( value );

                if ( field.UserFieldType == typeof( DateTime ) && ! this.provider.UseCustomQueries )
                {
                    dateValue = dt.ToString( "MM/dd/yyyy HH:mm:ss" );
                }
                else
                {
                    dateValue = dt.ToString( format );
                }
            }
            catch ( Exception )
            {
            }

            return dateValue;
        }

        /// <summary>
        /// Does two lookups: the raw result value to a mailpiece code through the shared
        /// PrintResultMapping, then that code to the profile's value in MailpieceCodes. A miss at
        /// either step returns null.
        /// </summary>
        private string GetMappedMailpiece( string value )
        {
            string mappedValue = null;

            string mailpieceCode;

            if ( PrintResultMapping.Instance.MailpieceResultMap.TryGetValue( value, out mailpieceCode ) )
            {
                string mailClassCode;
                if ( this.provider.Postback.MailpieceCodes.TryGetValue( mailpieceCode, out mailClassCode ) )
                {
                    mappedValue = mailClassCode;
                }
            }

            return mappedValue;
        }

        /// <summary>
        /// Maps the raw value to a MailClassMapping, then looks for a name of that class under
        /// which the profile stores a code. External names are searched first, and display names
        /// only if none matched. The first match wins, and the result is null if nothing matches.
        /// </summary>
        private string GetMappedMailClass( string value )
        {
            string mappedValue = null;

            MailClassMapping mailClass;

            if ( PrintResultMapping.Instance.MailClassResultMap.TryGetValue( value, out mailClass ) )
            {
                string mailClassCode;
                bool bFound = false;
                MailClassMapping enumValue;

                foreach ( string extName in MailServices.MailClasses.GetExternalNames() )
                {
                    if ( MailServices.MailClasses.TryGetEnumValueForExternalName( extName, out enumValue ) &&
                        enumValue == mailClass &&
                        this.provider.Postback.MailClassCodes.TryGetValue( extName, out mailClassCode ) )
                    {
                        mappedValue = mailClassCode;
                        bFound = true;
                    }

                    if ( bFound )
                    {
                        break;
                    }
                }

                if ( ! bFound )
                {
                    foreach ( string dispName in MailServices.MailClasses.GetDisplayNames() )
                    {
                        if ( MailServices.MailClasses.TryGetEnumValueForDisplayName( dispName, out enumValue ) &&
                            enumValue == mailClass &&
                            this.provider.Postback.MailClassCodes.TryGetValue( dispName, out mailClassCode ) )
                        {
                            mappedValue = mailClassCode;
                            bFound = true;
                        }

                        if ( bFound )
                        {
                            break;
                        }
                    }
                }
            }

            return mappedValue;
        }

        /// <summary>
        /// Builds two probe SELECTs over the mapped columns that differ only in how the order id is
        /// written, so the probe can match an id column stored as text or as a number. For example,
        /// orderId 1001 gives = '1001' and = 1001. A non-numeric id such as A-7 is quoted by
        /// NumericLiteral too, so both queries then compare the same text.
        /// </summary>
        private string[] BuildDataTypeQueries( OdbcConnection connection, string orderId, OdbcCommandBuilder ocb )
        {
            StringBuilder queryBuilder = new StringBuilder();
            StringBuilder newUpdateBuilder = new StringBuilder();

            // Empty before the first column and ", " afterwards, so the column list never starts
            // with a comma.
            string delimiter = "";

            queryBuilder.Append( "SELECT " );

            foreach ( PostbackField field in this.fields )
            {
                queryBuilder.Append( delimiter );
                queryBuilder.Append( string.Format( "{0}", ocb.QuoteIdentifier( field.UserFieldName, connection ) ) );

                if ( delimiter.Length == 0 )
                {
                    delimiter = ", ";
                }
            }

            queryBuilder.Append( string.Format( " FROM {0}", ocb.QuoteIdentifier( this.provider.Postback.DataSource.TableName, connection ) ) );

            newUpdateBuilder.Append( queryBuilder.ToString() );

            queryBuilder.Append( " WHERE " + ocb.QuoteIdentifier( this.orderIdColumnName, connection ) + " = '" + EscapedString( orderId ) + "'" );
            newUpdateBuilder.Append( " WHERE " + ocb.QuoteIdentifier( this.orderIdColumnName, connection ) + " = " + NumericLiteral( orderId ) );

            string[] queryStrings = { queryBuilder.ToString(), newUpdateBuilder.ToString() };

            return queryStrings;
        }

        /// <summary>
        /// Replace calls are keyed by each field's column name. Dispatch goes by the internal field
        /// type first, so dates, decimals and doubles are parsed into typed values. Column types
        /// are not read in custom mode, so NeedsQuotes is true for the other fields and their
        /// values are passed escaped.
        /// </summary>
        private string BuildCustomQuery()
        {
            CustomQuery query = this.provider.GetCustomPostbackQuery( this.profile );

            foreach ( PostbackField field in this.fields )
            {
                string fieldName = field.UserFieldName;
                string fieldValue = field.Value;

                if ( field.DaltedorFieldType == typeof( DateTime ) )
                {
                    query.ReplaceDateVariable( fieldName, field.AsDateTime() );
                }
                else if ( field.DaltedorFieldType == typeof( decimal ) )
                {
                    query.ReplaceDecimalVariable( fieldName, field.AsDecimal() );
                }
                else if ( field.DaltedorFieldType == typeof( double ) )
                {
                    query.ReplaceDoubleVariable( fieldName, field.AsDouble() );
                }
                else if ( field.NeedsQuotes() )
                {
                    query.ReplaceVariable( fieldName, field.AsEscapedString() );
                }
                else
                {
                    query.ReplaceVariable( fieldName, fieldValue );
                }
            }

            return query.QueryText;
        }

        /// <summary>
        /// The OrderId field never goes into SET; it only supplies the WHERE clause. The id is
        /// quoted when that column's type is not numeric and written through NumericLiteral
        /// otherwise. For example, a numeric id column, tracking "it's" and a numeric weight 1.5
        /// give UPDATE t SET trk = 'it''s', wt = 1.5 WHERE id = 1001.
        /// </summary>
        private string BuildUpdateQueryString( OdbcConnection connection, string orderId )
        {
            OdbcCommandBuilder ocb = new OdbcCommandBuilder();

            StringBuilder sb = new StringBuilder();

            sb.Append( "UPDATE " );
            sb.Append( ocb.QuoteIdentifier( this.provider.Postback.DataSource.TableName, connection ) );

            int nonNullValueCount = 0;
            string whereClause = null;

            foreach ( PostbackField field in this.fields )
            {
                if ( field.DaltedorFieldId == OdbcFieldId.OrderId )
                {
                    if ( field.NeedsQuotes() )
                    {
                        whereClause = string.Format( " WHERE {0} = '{1}'", ocb.QuoteIdentifier( this.orderIdColumnName, connection ), EscapedString( orderId ) );
                    }
                    else
                    {
                        whereClause = string.Format( " WHERE {0} = {1}", ocb.QuoteIdentifier( this.orderIdColumnName, connection ), NumericLiteral( orderId ) );
                    }
                }
                else if ( field.Value != null )
                {
                    // The first non-null value opens the SET list, and each later one is preceded
                    // by a comma.
                    if ( nonNullValueCount == 0 )
                    {
                        sb.Append( " SET " );
                    }
                    if ( nonNullValueCount > 0 )
                    {
                        sb.Append( ", " );
                    }

                    if ( field.NeedsQuotes() )
                    {
                        sb.Append( string.Format( "{0} = '{1}'",
                            ocb.QuoteIdentifier( field.UserFieldName, connection ),
                            field.AsEscapedString() ) );
                    }
                    else
                    {
                        sb.Append( string.Format( "{0} = {1}",
                            ocb.QuoteIdentifier( field.UserFieldName, connection ),
                            NumericLiteral( field.Value ) ) );
                    }

                    nonNullValueCount++;
                }
            }

            sb.Append( whereClause );

            // With nothing to set, returns null rather than an UPDATE that has only a WHERE
            // clause.
            if ( nonNullValueCount == 0 )
            {
                return null;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes the OrderId field as an ordinary column, unlike the update. Only non-null values
        /// are included, and the column and value lists grow together so positions match. For
        /// example, id 1001 and tracking "it's" give (id, trk) VALUES (1001, 'it''s') when the id
        /// column is numeric.
        /// </summary>
        private string BuildInsertQueryString( OdbcConnection connection )
        {
            OdbcCommandBuilder ocb = new OdbcCommandBuilder();

            StringBuilder sb = new StringBuilder();

            sb.Append( "INSERT INTO " +
                ocb.QuoteIdentifier( this.provider.Postback.DataSource.TableName, connection ) +
                " " );

            StringBuilder columnNames = new StringBuilder();
            StringBuilder valueStrings = new StringBuilder();
            bool delimit = false;
            foreach ( PostbackField field in this.fields )
            {
                if ( field.Value != null )
                {
                    if ( delimit )
                    {
                        columnNames.Append( ", " );
                        valueStrings.Append( ", " );
                    }

                    columnNames.Append( string.Format( "{0}",
                        ocb.QuoteIdentifier( field.UserFieldName, connection ) ) );

                    if ( field.NeedsQuotes() )
                    {
                        valueStrings.Append( string.Format( "'{0}'", field.AsEscapedString() ) );
                    }
                    else
                    {
                        valueStrings.Append( string.Format( "{0}", NumericLiteral( field.Value ) ) );
                    }

                    delimit = true;
                }
            }

            SmuiApi.LogMessage( string.Format( "INSERT:  {0}", columnNames.ToString() ) );
            SmuiApi.LogMessage( string.Format( " VALUES: {0}", valueStrings.ToString() ) );

            sb.Append( string.Format( " ({0}) VALUES ({1}) ", columnNames.ToString(), valueStrings.ToString() ) );

            return sb.ToString();
        }

        /// <summary>
        /// Returns value unchanged when it parses as a decimal under the invariant culture with
        /// NumberStyles.Float, which allows a sign, decimal point, exponent and surrounding spaces.
        /// Anything else is quoted and escaped. So 1.5 and 1e3 stay bare, while 1,5 becomes '1,5'
        /// and null or empty input becomes ''.
        /// </summary>
        private static string NumericLiteral( string value )
        {
            decimal number;

            if ( decimal.TryParse( value, NumberStyles.Float, CultureInfo.InvariantCulture, out number ) )
            {
                return value;
            }

            return "'" + EscapedString( value ) + "'";
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a SQL string literal; for example,
        /// it's becomes it''s. Null or empty input gives an empty string.
        /// </summary>
        internal static string EscapedString( string str )
        {
            StringBuilder sb = new StringBuilder();

            if ( ! string.IsNullOrEmpty( str ) )
            {
                foreach ( char c in str )
                {
                    if ( c == '\'' )
                    {
                        sb.Append( "''" );
                    }
                    else
                    {
                        sb.Append( c );
                    }
                }
            }

            return sb.ToString();
        }
    }
}
