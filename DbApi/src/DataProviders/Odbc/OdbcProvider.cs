/*
 * Configures and runs an ODBC order source: it holds import and postback field mappings with unit
 * and date settings, encrypts and decrypts their credentials around serialization, and loads them
 * from XML. Import reads rows through SingleScanDataSet or BatchDataSet, turns them into a
 * LordezoDocument or JSON orders via OrderProcessing, then filters them by date and order ID.
 * Postback, gated by PostbackEnabled, opens a connection from the postback data source and hands
 * each order, shipment or fulfillment to PostbackData. UseCustomQueries swaps in static identity
 * field maps, skips some filtering and wraps most failures in OdbcCustomQueryException.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Xml;
using DbApi;
using DbApi.Profiles;
using ShipStationOrder;
using SmuiOrig;

namespace DbApi.DataProviders.Odbc {
    #region OdbcProvider

    /// <summary>
    /// Serializable; its public fields are the persisted settings, and Clone gives each copy its
    /// own Import and Postback mappings.
    /// </summary>
    [Serializable]
    public class OdbcProvider : DataProvider {
        /// <summary>
        /// Native ODBC error codes that IsEquivalentToOrderIdNotFoundError treats as an order ID
        /// that could not be matched rather than a system failure; the trailing comments give the
        /// message each one carries.
        /// </summary>
        private const Int32 DATA_TYPE_MISMATCH_IN_CRITERIA_EXPRESSION = -3030; //'Data type mismatch in criteria expression.'
        private const Int32 ERROR_CONVERTING_DATA_TYPE_X_TO_Y = 8114; //'Error converting data type X to Y.'
        private const Int32 ERROR_CONVERTING_VARCHAR_VALUE_X_TO_A_COLUMN_OF_DATA_TYPE_Y = 245; //'Error converting varchar value 'X' to a column of data type Y.'
        private const Int32 TOO_FEW_PARAMETERS_EXPECTED_1 = -3010; //'Too few parameters. Expected 1.'

        #region Member Variables

        /// <summary>
        /// Order ID trim settings, read from the OrderIdOptions element in InitFromXml and
        /// validated together with Import in IsValid.
        /// </summary>
        public OrderIdOptions					OrderIdOptions	= new OrderIdOptions	();
        /// <summary>
        /// Left at the enum's default until InitFromXml reads it, and read there only outside the
        /// native context; GiftUnit follows the same rule.
        /// </summary>
        public MeasureMentUnit                  DimensionUnit;
       
        /// <summary>
        /// Both weight units start as ounces; InitFromXml overwrites them from their stored integer
        /// values, and IsValid passes each to Validating.IsValid.
        /// </summary>
        public WeightUnit						WeightUnit	    = WeightUnit.Ounces;
        public WeightUnit						ItemWeightUnit	= WeightUnit.Ounces;
        public GiftIndicatorUnit				GiftUnit	= GiftIndicatorUnit.nongift;

        /// <summary>
        /// Both formats must have content for IsValid to pass; InitFromXml replaces them from the
        /// elements of the same name.
        /// </summary>
        public String							MailDateFormat	= "MM/dd/yyyy HH:mm:ss";
        public String							PrintDateFormat = "MM/dd/yyyy HH:mm:ss";
        public Boolean                          UseSenderPhoneAsDefault = false;
        /// <summary>
        /// When set, the field maps switch to the static identity maps, GetSingleScanOrder skips
        /// its order ID filter, GetBatchOrders skips its date filter, and most import and postback
        /// failures become OdbcCustomQueryException.
        /// </summary>
        public Boolean                          UseCustomQueries = false;
        /// <summary>
        /// Gates all four public postback entry points and is checked first in IsReadyForPostback.
        /// </summary>
        public Boolean                          PostbackEnabled = false;

        /// <summary>
        /// EncryptData, DeepCopyFrom and IsValid allow Postback to be null; DeepCopyFrom sets it to
        /// null when the source provider has none.
        /// </summary>
        public FieldMapping						Import	        = new FieldMapping ();
        public FieldMapping						Postback	    = new FieldMapping ();

	#endregion

        #region Serialization

        /// <summary>
        /// Encrypts both data sources' credentials in place, so each call must be balanced by
        /// DecryptData; two calls in a row would encrypt the values twice. Passwords are encrypted
        /// only when non-empty, while both connection strings are encrypted whatever their value.
        /// </summary>
        public override void EncryptData () {
            base.EncryptData ();

            if (String.IsNullOrEmpty (Import.DataSource.Password) == false)
                Import.DataSource.Password = Crypt.Encrypt (Import.DataSource.Password);

            Import.DataSource.ConnectionString32 = Crypt.Encrypt(Import.DataSource.ConnectionString32);
            Import.DataSource.ConnectionString64 = Crypt.Encrypt(Import.DataSource.ConnectionString64);

            if (Postback != null) {
                if (String.IsNullOrEmpty (Postback.DataSource.Password) == false) {
                    Postback.DataSource.Password = Crypt.Encrypt (Postback.DataSource.Password);
                }

                Postback.DataSource.ConnectionString32 = Crypt.Encrypt(Postback.DataSource.ConnectionString32);
                Postback.DataSource.ConnectionString64 = Crypt.Encrypt(Postback.DataSource.ConnectionString64);

            }
            
        }

        /// <summary>
        /// Reverses EncryptData for both data sources through DecryptDataSource, which does nothing
        /// for a null source.
        /// </summary>
        public override void DecryptData () {
            base.DecryptData ();

            DecryptDataSource (Import.DataSource);
            DecryptDataSource (Postback.DataSource);
            
        }

        /// <summary>
        /// The password is decrypted only when non-empty; the connection strings go by ref, so the
        /// fields on the data source itself are replaced.
        /// </summary>
        private void DecryptDataSource (OdbcDataSource ods) {
            if (ods != null) {
                if (String.IsNullOrEmpty(ods.Password) == false)
                    ods.Password = Crypt.Decrypt(ods.Password);

                DecryptConnectionString(ref ods.ConnectionString32);
                DecryptConnectionString(ref ods.ConnectionString64);
            }
        }

        /// <summary>
        /// A null or empty input becomes string.Empty. If Decrypt throws, the assignment below
        /// never runs, so the original value is kept and no error reaches the caller.
        /// </summary>
        private static void DecryptConnectionString(ref string connectionString) {
            try {
                string localConnectionString = string.Empty;
                if (!string.IsNullOrEmpty(connectionString))
                    localConnectionString = Crypt.Decrypt(connectionString);

                connectionString = localConnectionString;
                
            } catch {
                // ignore any failure but continue as if nothing wrong happened
            }
        }

		/// <summary>
		/// The checks are chained with &amp;&amp;, so evaluation stops at the first failure; Import
		/// must be valid together with OrderIdOptions, while Postback may be null but must be valid
		/// when present.
		/// </summary>
		public override Boolean IsValid () {
			return base.IsValid () &&
                   Validating.AllValid (OrderIdOptions, Import) &&
                   Validating.IsValid (WeightUnit) &&
                   Validating.IsValid (ItemWeightUnit) &&
                   Validating.HasContent (MailDateFormat) &&
                   Validating.HasContent (PrintDateFormat) &&
                   Validating.IsValidOrNull (Postback);
		}

		public override String GetDisplayPrefix () {
			return "ODBC";
		}

		/// <summary>
		/// Reports the import data source's type as the enum member's name via ToString.
		/// </summary>
		public override String GetBridgeProfileType () {
			return Import.DataSource.DataSourceType.ToString();
		}

		/// <summary>
		/// Mirrors UseCustomQueries; GetSingleScanOrder reads it to decide whether to filter by
		/// order ID.
		/// </summary>
		public override Boolean UsesCustomOdbcQueries {
            get { return UseCustomQueries; }
		}

		public override Boolean SupportsShipMethods {
			get { return true; }
		}

		public override Boolean SupportsPackingSlips {
			get { return true; }
		}

		#endregion

		#region Clonable

		/// <summary>
		/// Replaces the references that MemberwiseClone shared with the source by clones of Import
		/// and Postback, keeping a null Postback as null. The argument must be an OdbcProvider,
		/// since the cast result is dereferenced straight away.
		/// </summary>
		protected override void DeepCopyFrom (DataProvider provider) {
			base.DeepCopyFrom (provider);

			OdbcProvider clonee = provider as OdbcProvider;
			Import = (FieldMapping) clonee.Import.Clone ();
			if (clonee.Postback == null) {
				this.Postback = null;
			} else {
				Postback = (FieldMapping) clonee.Postback.Clone ();				
			}
		}

        /// <summary>
        /// MemberwiseClone copies every field shallowly; DeepCopyFrom must run afterwards so the
        /// copy's mappings no longer point at this instance's objects.
        /// </summary>
        public override Object Clone () {
			OdbcProvider p = this.MemberwiseClone () as OdbcProvider;
			p.DeepCopyFrom (this);
			return p;
		}

		#endregion

		#region Custom Fields

        /// <summary>
        /// Identity maps shared by all instances, used in place of the per-profile maps when
        /// UseCustomQueries is set; filled once by the static constructor before the type is first
        /// used.
        /// </summary>
        internal static FieldIdMap CustomImportFieldMap;
        internal static FieldIdMap CustomPostbackFieldMap;

        static OdbcProvider () {
			InitializeCustomFieldMaps ();
		}

		/// <summary>
		/// Gives the .NET type for each field's values: date fields map to DateTime, price, value,
		/// fee and amount fields to Decimal, weights, sizes and quantities to Double, and the rest
		/// to String. An ID with no case is logged and then raises InvalidOperationException, so
		/// any new OdbcFieldId member needs a case here.
		/// </summary>
		internal static Type GetDaltedorFieldType (OdbcFieldId id) {
			switch (id) {
				case OdbcFieldId.OrderDate:
				case OdbcFieldId.MailDate:
				case OdbcFieldId.PrintDate:
				case OdbcFieldId.ShipByDate:
				case OdbcFieldId.HoldUntilDate:
				case OdbcFieldId.BillingPaymentDate:
					return typeof (DateTime);

				case OdbcFieldId.PackageValue:
				case OdbcFieldId.PostageAmount:
				case OdbcFieldId.InsuredValue:
				case OdbcFieldId.InsuranceFee:
				case OdbcFieldId.OrderItemUnitPrice:
				case OdbcFieldId.OrderItemUnitTax:
				case OdbcFieldId.InsuranceValue:
				case OdbcFieldId.BillingTotalAmountPaid:
				case OdbcFieldId.BillingShippingAmountPaid:
				case OdbcFieldId.BillingTaxAmount:
					return typeof (Decimal);

				case OdbcFieldId.Weight:
				case OdbcFieldId.Length:
				case OdbcFieldId.Width:
				case OdbcFieldId.Height:
                case OdbcFieldId.OrderItemQuantity:
				case OdbcFieldId.OrderItemUnitWeight:
				case OdbcFieldId.OrderItemUnitShipping:
                case OdbcFieldId.TotalWeight:
                case OdbcFieldId.PackageLength:
                case OdbcFieldId.PackageWidth:
                case OdbcFieldId.PackageHeight:
					return typeof (Double);

				case OdbcFieldId.OrderId:
				case OdbcFieldId.Status:
				case OdbcFieldId.Mailpiece:
				case OdbcFieldId.MailClass:
				case OdbcFieldId.TrackingService:
				case OdbcFieldId.PrintedMessage:
				case OdbcFieldId.RecipientFullName:
				case OdbcFieldId.RecipientFirstName:
				case OdbcFieldId.RecipientLastName:
				case OdbcFieldId.RecipientCompany:
				case OdbcFieldId.RecipientAddress1:
				case OdbcFieldId.RecipientAddress2:
				case OdbcFieldId.RecipientCity:
				case OdbcFieldId.RecipientState:
				case OdbcFieldId.RecipientZip:
				case OdbcFieldId.RecipientCountry:
				case OdbcFieldId.RecipientEmail:
				case OdbcFieldId.RecipientPhone:
				case OdbcFieldId.ReturnAddressFreeForm:
				case OdbcFieldId.ReturnAddressName:
				case OdbcFieldId.ReturnAddressCompany:
				case OdbcFieldId.ReturnAddressLine1:
				case OdbcFieldId.ReturnAddressLine2:
				case OdbcFieldId.ReturnAddressCity:
				case OdbcFieldId.ReturnAddressState:
				case OdbcFieldId.ReturnAddressZip:
				case OdbcFieldId.TrackingNumber:
				case OdbcFieldId.TransactionId:
				case OdbcFieldId.CostCode:
				case OdbcFieldId.ShipMethod:
				case OdbcFieldId.CustomsContentType:
				case OdbcFieldId.CustomsContentDescription:
				case OdbcFieldId.CustomsInternalTransactionNumber:
				case OdbcFieldId.CustomsLicenseNumber:
				case OdbcFieldId.CustomsCertificateNumber:
				case OdbcFieldId.CustomsInvoiceNumber:
				case OdbcFieldId.CustomsImportLicenseNumber:
				case OdbcFieldId.OrderItemName:
				case OdbcFieldId.OrderItemHsTariff:
				case OdbcFieldId.OrderItemCountryOfOrigin:
				case OdbcFieldId.OrderItemSKU:
				case OdbcFieldId.CustomerNotes:
				case OdbcFieldId.InternalNotes:
				case OdbcFieldId.GiftIndicator:
				case OdbcFieldId.GiftMessage:
				case OdbcFieldId.OrderSource:
				case OdbcFieldId.CustomField1:
				case OdbcFieldId.CustomField2:
				case OdbcFieldId.CustomField3:
				case OdbcFieldId.OrderItemImageURL:
				case OdbcFieldId.OrderItemFulfillmentSKU:
				case OdbcFieldId.OrderItemUPC:
				case OdbcFieldId.ShipMethodRequested:
				case OdbcFieldId.InsuranceProvider:
				case OdbcFieldId.ContentType:				
				case OdbcFieldId.NonDeliveryOption:
				case OdbcFieldId.RecipientAddress3:
				case OdbcFieldId.RecipientResidential:
				case OdbcFieldId.RecipientCustomerUsername:
				case OdbcFieldId.BillingPaymentMethod:
				case OdbcFieldId.BillingFullName:
				case OdbcFieldId.BillingFirstName:
				case OdbcFieldId.BillingLastName:
				case OdbcFieldId.BillingCompany:
				case OdbcFieldId.BillingAddress1:
				case OdbcFieldId.BillingAddress2:
				case OdbcFieldId.BillingAddress3:
				case OdbcFieldId.BillingBuyerCity:
				case OdbcFieldId.BillingBuyerState:
				case OdbcFieldId.BillingBuyerZIPPostalCode:
				case OdbcFieldId.BillingBuyerCountry:
				case OdbcFieldId.BillingParty:
				case OdbcFieldId.BillingAccountNum:
				case OdbcFieldId.BillingToZIP:
				case OdbcFieldId.BillingToCountry:
                case OdbcFieldId.Carrier:
                case OdbcFieldId.PackageType:
                case OdbcFieldId.ConfirmationService:
                case OdbcFieldId.weightunit:
                case OdbcFieldId.dimensionunit:
                case OdbcFieldId.itemweightunit:
					return typeof (String);

				default:
                    SmuiOrig.SmuiApi.LogMessage(String.Format("Unknown OdbcFieldId in GetDaltedorFieldType FieldName:  {0}", id.ToString()));
					throw new InvalidOperationException (String.Format ("Unknown OdbcFieldId '{0}' in GetDaltedorFieldType", id.ToString ()));
			}
		}

        /// <summary>
        /// Pairs every OdbcFieldId member with its own name in both maps, e.g.
        /// OdbcFieldId.OrderDate with "OrderDate".
        /// </summary>
        private static void InitializeCustomFieldMaps () {
		    CustomImportFieldMap	= new FieldIdMap ();
			CustomPostbackFieldMap	= new FieldIdMap ();

            foreach (OdbcFieldId odbcFieldId  in (OdbcFieldId[]) Enum.GetValues (typeof (OdbcFieldId))) {
				String defaultFieldName = odbcFieldId.ToString ();

				CustomImportFieldMap.Add	(odbcFieldId, defaultFieldName);
				CustomPostbackFieldMap.Add	(odbcFieldId, defaultFieldName);
			}
		}

		/// <summary>
		/// Under custom queries this returns the static identity map; otherwise it returns the
		/// profile's configured import map.
		/// </summary>
		internal FieldIdMap ImportFieldMap {
			get { return UseCustomQueries ? CustomImportFieldMap : Import.FieldMap; }
		}

		/// <summary>
		/// Same choice as ImportFieldMap, for the postback side.
		/// </summary>
		internal FieldIdMap PostbackFieldMap {
            get { return UseCustomQueries ? CustomPostbackFieldMap : Postback.FieldMap; }
		}

		#endregion

        #region Import

		/// <summary>
		/// Reads one order through SingleScanDataSet and converts it with OrderProcessing. When an
		/// order date is mapped it drops orders older than 90 days, filters by order ID unless
		/// custom queries are on, then converts times to local. An empty result raises
		/// OrderIdNotFoundException. The catch blocks pass three known exception types through,
		/// report AccessViolationException as a schema error, and translate other failures into
		/// not-found or custom query errors.
		/// </summary>
		public override LordezoDocument GetSingleScanOrder (Profile profile, String orderId) {
            try {
                SingleScanDataSet ods = new SingleScanDataSet (profile, Import.DataSource);
				ods.Read (orderId);
				OrderProcessing op = new OrderProcessing (profile, ods);
				LordezoDocument lordezoDocument = op.CreateLordezoDocument ();

                if (HasOrderDateImportMapping()) {
                    // filter-out orders that are more than three months old
					DateTime minOrderDate = new DateTime (DateTime.Now.Ticks, DateTimeKind.Local).Date.Subtract (TimeSpan.FromDays (90));
					DateTime maxOrderDate = DateTime.Now;
					lordezoDocument.FilterOnDates (minOrderDate.ToUniversalTime (), maxOrderDate.ToUniversalTime (), DateTimeKind.Utc);
				}

				// Under custom queries the document is not filtered by order ID.
				if (!UsesCustomOdbcQueries)
                    lordezoDocument.FilterOnOrderId (orderId);
				lordezoDocument.ConvertToLocalTime ();

				// Checked after filtering, so an order older than the 90-day window, or one with a
				// different ID, is also reported as not found.
				if (lordezoDocument.GetItemNodes ().Length == 0)
					throw new OrderIdNotFoundException (profile, orderId);

                return lordezoDocument;
            } catch(OrderIdNotFoundException) {
                throw;
            } catch(OdbcCustomQueryException) {
                throw;
            } catch(OdbcSchemaException) {
                throw;
            } catch(AccessViolationException ex) {
                // An AccessViolationException raised while reading is reported as a schema problem
                // with the import data source.
                throw OdbcSchemaException.CreateFrom (profile, Import.DataSource, ex);
            } catch(Exception ex) {
                // A not-found condition takes precedence over the custom query wrap; anything that
                // is neither is rethrown as is.
                if(IsEquivalentToOrderIdNotFoundError (ex))
                    throw new OrderIdNotFoundException (profile, orderId, ex);
                if(UseCustomQueries)		// Code to handle custom query failure
                    throw new OdbcCustomQueryException (profile, ex);
                throw;
            }
		}

        /// <summary>
        /// Checks to see if this exception is the equivalent of an Order Id not found error
        /// </summary>
        /// <param name="ex"></param>
        /// <returns>True on success, otherwise False</returns>
        private Boolean IsEquivalentToOrderIdNotFoundError (Exception ex) {
            // Walks the InnerException chain until it reaches an OrderIdNotFoundException or an
            // OdbcException. An OdbcException counts only when it holds exactly one error whose
            // native code is one of the four constants, and it ends the walk either way. A null
            // exception, or the end of the chain, gives false.
            Boolean retVal = false;

            if (ex != null) {
                // Attempt to find an instance of an OrderIdNotFoundException, which would indicate that the condition
                // encountered earlier in processing indicates that this method call is the equivalent of an order id not found
                // error and not say a system error.
                if (ex is OrderIdNotFoundException)
                    retVal = true;
                else if (ex is System.Data.Odbc.OdbcException) {
                    OdbcException odbcException = ex as OdbcException;

                    // With more than one error the exception is not treated as not-found, even if
                    // one of those errors matches.
                    if (odbcException.Errors.Count == 1) {
                        int nativeError = odbcException.Errors[0].NativeError;

                        // Scan for a few SQLSERVER errors that we know can occur during the EvaluateOrderData call.

                        // 'Error converting varchar value 'X' to a column of data type Y.'
                        // 'Error converting data type X to Y.'
                        // 'Data type mismatch in criteria expression.'
                        // 'Too few parameters. Expected 1.'

                        switch (nativeError) {
                            case DATA_TYPE_MISMATCH_IN_CRITERIA_EXPRESSION:
                            case ERROR_CONVERTING_VARCHAR_VALUE_X_TO_A_COLUMN_OF_DATA_TYPE_Y:
                            case ERROR_CONVERTING_DATA_TYPE_X_TO_Y:
                            case TOO_FEW_PARAMETERS_EXPECTED_1:
                                retVal = true;
                                break;
                        }
                    }
                } else
                    retVal = IsEquivalentToOrderIdNotFoundError (ex.InnerException);
            }

            return retVal;
        }

        /// <summary>
        /// Requires an order date mapping, reads the batch between the optional dates, and returns
        /// an empty array when no rows are read. Unlike GetBatchOrders, it applies no date filter
        /// or local-time conversion to the result.
        /// </summary>
        internal override JSONOrder[] GetBatchOrdersJSON (Profile profile, DateTime? minDate, DateTime? maxDate, ProgressCallbacks callbacks) {

            if (HasOrderDateImportMapping () == false) {
                throw new OrderDateNotMappedException (profile);
            }

            JSONOrder[] jsonOrder = null;
            BatchDataSet ods = new BatchDataSet(profile, Import.DataSource, callbacks);

            try {
                // Read returns a row count; only a positive count runs OrderProcessing.
                if (ods.Read(minDate, maxDate) > 0) {
                    OrderProcessing op = new OrderProcessing(profile, ods);
                    jsonOrder = op.CreateJSONDocument();
                }
                else
                    jsonOrder = new JSONOrder[0];

            } catch (OdbcCustomQueryException) {
                throw;
            } catch (AccessViolationException ex) {
                throw OdbcSchemaException.CreateFrom(profile, Import.DataSource, ex);
            } catch (Exception ex) {
                if (UseCustomQueries) // Code to handle custom query failure
                    throw new OdbcCustomQueryException (profile, ex);
                throw;
            }

            // Stored in UTC, and only when a maxDate was given and no cancel was requested;
            // otherwise the previous refresh time is kept.
            if ((maxDate != null) && (callbacks.IsCancelRequested () == false))
                profile.LastRefreshTime = maxDate.Value.ToUniversalTime ();

            return jsonOrder;
        }

		/// <summary>
		/// Same read and error handling as GetBatchOrdersJSON, but it builds a LordezoDocument,
		/// filters it to the date range unless custom queries are on, converts times to local, and
		/// then advances LastRefreshTime under the same rule.
		/// </summary>
		internal override LordezoDocument GetBatchOrders (Profile profile, DateTime? minDate, DateTime? maxDate, ProgressCallbacks callbacks,  System.Threading.EventWaitHandle eventCancellationhandle, bool isSyncRequired) {

			if (HasOrderDateImportMapping () == false) {
				throw new OrderDateNotMappedException (profile);
			}

			LordezoDocument        lordezoDoc = null;
			BatchDataSet ods = new BatchDataSet(profile, Import.DataSource, callbacks);

            try {
                if(ods.Read (minDate, maxDate) > 0) {
                    OrderProcessing op = new OrderProcessing (profile, ods);
					lordezoDoc = op.CreateLordezoDocument ();
                }
		    } catch(OdbcCustomQueryException) {
				throw;
			} catch(AccessViolationException ex) {
				throw OdbcSchemaException.CreateFrom (profile, Import.DataSource, ex);
			} catch(Exception ex) {
                if(UseCustomQueries)              // Code to handle custom query failure
                    throw new OdbcCustomQueryException (profile, ex);
                throw;
            }

			// we must return an empty LordezoDocument here to prevent the program
			// from proceeding to print orders that were actually filtered out in the previous step
			if (lordezoDoc == null)
                lordezoDoc = LordezoDocument.CreateNewDocument ();

            // Under custom queries the rows are kept as read; otherwise orders outside minDate and
            // maxDate are removed.
            if (UseCustomQueries == false) // If using custom queries dont do this
                lordezoDoc.FilterOnDates (minDate, maxDate);
                
		    lordezoDoc.ConvertToLocalTime ();

            if ((maxDate != null) && (callbacks.IsCancelRequested () == false))
                profile.LastRefreshTime = maxDate.Value.ToUniversalTime ();

            return lordezoDoc;
		}

        #endregion

        #region Postback

        /// <summary>
        /// Posts the shipment back under its order number on a connection opened for this call;
        /// nothing happens when postback is disabled.
        /// </summary>
        public override void PostbackBatchShipments(Profile profile, ShipStationShipment shipment)
        {
            if (PostbackEnabled == true)
            {
                PostbackShipmentsSingleItemOpt(profile, shipment, shipment.orderNumber.ToString());
            }
        }

        /// <summary>
        /// Same as PostbackBatchShipments, but for a fulfillment.
        /// </summary>
        public override void PostbackBatchFulFillments(Profile profile, ShipStationFulFillment fulfillment)
        {
            if (PostbackEnabled == true)
            {
                PostbackFulFillmentsSingleItemOpt(profile, fulfillment, fulfillment.orderNumber.ToString());
            }
        }

        /// <summary>
        /// The DbApiBatch.PostbackIsOptimized flag picks the optimized path or the older one;
        /// neither runs when PostbackEnabled is false.
        /// </summary>
        public override void PostbackSingleScanOrder(Profile profile, String orderId, LordezoDocument printResult) {

            if (PostbackEnabled == true) {

                if (DbApiBatch.PostbackIsOptimized) {
                    PostbackSingleScanOrderOpt(profile, orderId, printResult);
                } else {
                    PostbackSingleScanOrderOld(profile, orderId, printResult);
                }
            }
        }

        public override void PostbackBatchOrders(Profile profile, LordezoDocument printResults)
        {
            if (PostbackEnabled == true) {
                if (DbApiBatch.PostbackIsOptimized) {
                    PostbackBatchOrdersOpt(profile, printResults);
                } else {
                    PostbackBatchOrdersOld(profile, printResults);
                }
            }
        }

		/// <summary>
		/// For every entry in shipment.shipmentItems, posts the whole shipment back on a connection
		/// of its own; an empty orderId posts nothing.
		/// </summary>
		public void PostbackSingleScanOrderShipmentOpt(Profile profile, String orderId, ShipStationOrder.ShipStationShipment shipment) {
           
            foreach (ShipStationOrder.JSONitem item in shipment.shipmentItems)
            {
                if (!String.IsNullOrEmpty(orderId))
                {
                    PostbackShipmentsSingleItemOpt(profile, shipment, orderId);
                }
            }
        }

		/// <summary>
		/// For every item node found for orderId, posts the full printResult back on a connection
		/// of its own; with no nodes or an empty orderId nothing is posted.
		/// </summary>
		public void PostbackSingleScanOrderOpt(Profile profile, String orderId, LordezoDocument printResult) {

            XmlNode[] itemNodes = printResult.GetItemsForOrderId(profile, orderId);
            foreach (XmlNode itemNode in itemNodes) {

                if(!String.IsNullOrEmpty (orderId)) {
                    PostbackSingleItemOpt(profile, printResult, orderId);
                }
            }
		}

        /// <summary>
        /// Opens a connection with the postback data source's active connection string; the caller
        /// owns it and disposes it through using.
        /// </summary>
        private OdbcConnection OpenConnectionOpt() {
            OdbcConnection connection = new OdbcConnection(Postback.DataSource.ActiveConnectionString);
            connection.Open();
            return connection;
        }
        
        /// <summary>
        /// Shares one open connection across every order in the profile. For each item node that
        /// carries an order ID, it clones printResults, narrows the clone to that order and posts
        /// it back.
        /// </summary>
        public void PostbackBatchOrdersOpt(Profile profile, LordezoDocument printResults) {

            using (Timer t = new Timer()) {
                XmlNode[] itemNodes = printResults.GetItemsForProfile(profile);
                using (OdbcConnection connection = OpenConnectionOpt()) {
                    foreach (XmlNode itemNode in itemNodes) {

                    String orderId = printResults.GetOrderId(itemNode);

                        if(!String.IsNullOrEmpty (orderId)) {
                        using (Timer t2 = new Timer("Postback.Order", Timer.LogOption.LogExitOnly)) {
                            // FilterOnOrderId works on the document it is called on, so cloning
                            // first keeps printResults whole for the remaining item nodes.
                            LordezoDocument lordezoDoc = (LordezoDocument)printResults.Clone();
                            lordezoDoc.FilterOnOrderId (orderId);

                            // Enter optimized postback embedded here for cost clarity
                            DoPostbackOpt(profile, connection, lordezoDoc, orderId);
                        }
                    }
                }
            }
            }
        }

        /// <summary>
        /// Opens and disposes a connection around one postback, where the batch path reuses a
        /// single connection.
        /// </summary>
        private void PostbackSingleItemOpt(Profile profile, LordezoDocument printResults, String orderId) {
            using (OdbcConnection connection = OpenConnectionOpt())
                DoPostbackOpt(profile, connection, printResults, orderId);
        }

        /// <summary>
        /// Opens and disposes a connection around one shipment postback.
        /// </summary>
        private void PostbackShipmentsSingleItemOpt(Profile profile, ShipStationOrder.ShipStationShipment shipment, String orderId) {
          
            using (OdbcConnection connection = OpenConnectionOpt())
                DoPostbackShipmentsOpt(profile, connection, shipment, orderId);
        }

        /// <summary>
        /// Opens and disposes a connection around one fulfillment postback.
        /// </summary>
        private void PostbackFulFillmentsSingleItemOpt(Profile profile, ShipStationOrder.ShipStationFulFillment fulfillment, String orderId) {

            using (OdbcConnection connection = OpenConnectionOpt())
                DoPostbackFulFillmentsOpt(profile, connection, fulfillment, orderId);
        }

        /// <summary>
        /// Builds a new PostbackData for this provider on the caller's connection. Custom query
        /// errors pass through; other errors become OdbcCustomQueryException under custom queries
        /// and are rethrown as is otherwise.
        /// </summary>
        private void DoPostbackShipmentsOpt(Profile profile, OdbcConnection connection, ShipStationOrder.ShipStationShipment shipment, String orderId) {
            try {

                PostbackData postbackData = new PostbackData(profile, this);
                postbackData.OptimizedPostbackShipments(connection, shipment, orderId);

            } catch (OdbcCustomQueryException) {
                throw;
            } catch (Exception ex) {
                if (UseCustomQueries) // Code to handle custom query failure
                    throw new OdbcCustomQueryException(profile, ex);
                throw;
            }
        }


        /// <summary>
        /// Same wrapping as DoPostbackShipmentsOpt, applied to a fulfillment.
        /// </summary>
        private void DoPostbackFulFillmentsOpt(Profile profile, OdbcConnection connection, ShipStationOrder.ShipStationFulFillment fulfillment, String orderId)
        {
            try {

                PostbackData postbackData = new PostbackData(profile, this);
                postbackData.OptimizedPostbackFulFilments(connection, fulfillment, orderId);

            } catch (OdbcCustomQueryException) {
                throw;
            } catch (Exception ex) {
                if (UseCustomQueries) // Code to handle custom query failure
                    throw new OdbcCustomQueryException(profile, ex);
                throw;
            }
        }

        /// <summary>
        /// Same wrapping as DoPostbackShipmentsOpt, applied to one order of a LordezoDocument.
        /// </summary>
        private void DoPostbackOpt(Profile profile, OdbcConnection connection, LordezoDocument printResults, String orderId) {
            try {

                PostbackData postbackData = new PostbackData(profile, this);
                postbackData.OptimizedPostback(connection, printResults, orderId);

            } catch (OdbcCustomQueryException) {
                throw;
            } catch (Exception ex) {
                if (UseCustomQueries) // Code to handle custom query failure
                    throw new OdbcCustomQueryException(profile, ex);
                throw;
            }
        }

        /// <summary>
        /// Older path: the same loop as PostbackSingleScanOrderOpt, but it calls
        /// PostbackData.OldPostback, which receives no connection from this class.
        /// </summary>
        public void PostbackSingleScanOrderOld(Profile profile, String orderId, LordezoDocument printResult) {

            XmlNode[] itemNodes = printResult.GetItemsForOrderId(profile, orderId);
            foreach (XmlNode itemNode in itemNodes) {

                if (!String.IsNullOrEmpty (orderId)) {
                    PostbackSingleItemOld(profile, printResult, orderId);
                }
            }
        }
        /// <summary>
        /// Older batch path: clones and filters per order as PostbackBatchOrdersOpt does, but
        /// without a shared connection or a per-order Timer.
        /// </summary>
        public void PostbackBatchOrdersOld(Profile profile, LordezoDocument printResults) {

            using (Timer t = new Timer()) {
                XmlNode[] itemNodes = printResults.GetItemsForProfile(profile);
                foreach (XmlNode itemNode in itemNodes) {

                    String orderId = printResults.GetOrderId(itemNode);

                    if (!String.IsNullOrEmpty (orderId)) {
                        LordezoDocument lordezoDoc = (LordezoDocument)printResults.Clone();
                        lordezoDoc.FilterOnOrderId (orderId);
                        PostbackSingleItemOld(profile, lordezoDoc, orderId);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps OldPostback with the same exception translation as DoPostbackOpt.
        /// </summary>
        private void PostbackSingleItemOld(Profile profile, LordezoDocument printResults, String orderId) {
            try {

                PostbackData postbackData = new PostbackData(profile, this);
                postbackData.OldPostback(printResults, orderId);

            } catch (OdbcCustomQueryException) {
                throw;
            } catch (Exception ex) {
                if (UseCustomQueries) // Code to handle custom query failure
                    throw new OdbcCustomQueryException(profile, ex);
                throw;
            }
        }
        #endregion

        #region Status

        /// <summary>
        /// Looks only at the configured import map, not ImportFieldMap, so the answer does not
        /// depend on UseCustomQueries.
        /// </summary>
        private Boolean HasFieldMapping (OdbcFieldId odbcFieldId) {
		    return Import.FieldMap.ContainsKey(odbcFieldId);
		}

		internal Boolean HasStatusImportMapping () {
			return HasFieldMapping (OdbcFieldId.Status);
		}

		/// <summary>
		/// Both batch import methods refuse to run without this mapping, and GetSingleScanOrder
		/// skips its 90-day filter when it is missing.
		/// </summary>
		internal Boolean HasOrderDateImportMapping () {
			return HasFieldMapping (OdbcFieldId.OrderDate);
		}

		/// <summary>
		/// The flags are combined with bitwise OR, so one status can carry Enabled,
		/// OrderDateNotMapped and AppendOnly at the same time.
		/// </summary>
		public override ProfileStatus GetStatus () {
            ProfileStatus retVal = ProfileStatus.Enabled;

            if(!HasOrderDateImportMapping()) {
                retVal |= ProfileStatus.OrderDateNotMapped;
            }

            if(null != Import && Import.PostbackIsAppendOnly) {
                retVal |= ProfileStatus.AppendOnly;
            }

            return retVal;
		}

		#endregion

        /// <summary>
        /// Base settings load first, then order ID trimming, formats, flags and units, each by an
        /// XPath relative to the provider node. The Import and Postback mappings load last and
        /// differ only in the final flag passed.
        /// </summary>
        internal override void InitFromXml (XmlNode providerNode, int version) {
			base.InitFromXml (providerNode, version);

            XmlProcessing.GetValue (providerNode, "OrderIdOptions/NumberOfLeadingCharsToTrim/text()", ref OrderIdOptions.NumberOfLeadingCharsToTrim);
            XmlProcessing.GetValue (providerNode, "OrderIdOptions/NumberOfTrailingCharsToTrim/text()", ref OrderIdOptions.NumberOfTrailingCharsToTrim);
            XmlProcessing.GetValue (providerNode, "OrderIdOptions/TrimLeadingWhitespace/text()", ref OrderIdOptions.TrimLeadingWhitespace);
            XmlProcessing.GetValue (providerNode, "OrderIdOptions/TrimTrailingWhitespace/text()", ref OrderIdOptions.TrimTrailingWhitespace);

			XmlProcessing.GetValue (providerNode, "MailDateFormat/text()", ref MailDateFormat);
			XmlProcessing.GetValue (providerNode, "PostbackEnabled/text()", ref PostbackEnabled);
			XmlProcessing.GetValue (providerNode, "PrintDateFormat/text()", ref PrintDateFormat);
	        XmlProcessing.GetValue(providerNode, "UseSenderPhoneAsDefault/text()", ref UseSenderPhoneAsDefault);
			XmlProcessing.GetValue (providerNode, "UseCustomQueries/text()", ref UseCustomQueries);

			// Weight units are stored as integers and read through GetEnumInt.
			XmlProcessing.GetEnumInt<WeightUnit> (providerNode, "WeightUnit/text()", ref WeightUnit);
			XmlProcessing.GetEnumInt<WeightUnit> (providerNode, "ItemWeightUnit/text()", ref ItemWeightUnit);

            // Outside the native context the gift and dimension units are read; in it they keep
            // their current values.
            if (!DbApiBatch.isNativeContext)
            {
                XmlProcessing.GetEnumInt<GiftIndicatorUnit>(providerNode, "GiftUnit/text()", ref GiftUnit);
                XmlProcessing.GetEnumInt<MeasureMentUnit>(providerNode, "DimensionUnit/text()", ref DimensionUnit);
            }

            Import.InitFromXml (providerNode.SelectSingleNode ("Import"), version, false);
			Postback.InitFromXml (providerNode.SelectSingleNode ("Postback"), version, true);
		}

        // called immediately after loading from XML, but only if loaded from XML
        internal override void AdjustAfterLoad() {
            base.AdjustAfterLoad();

            // make sure the connection string for the 64-bit platform is usable
            Import.DataSource.UpgradeConnectionStringFor64Bit();
            Postback.DataSource.UpgradeConnectionStringFor64Bit();

            // vice-versa for the 32-bit platform
            Import.DataSource.UpgradeConnectionStringFor32Bit();
            Postback.DataSource.UpgradeConnectionStringFor32Bit();
        }

        // assume we must hydrate a default DSN with something that works
        // NOTE: does not reconcile 32-bit and 64-bit connection strings
        private Boolean FindCompatibleConnectionString(ref String connectionString) {
            // check original connection string first
            if(String.IsNullOrEmpty(connectionString) ||
                OdbcApi.TestConnectionString(connectionString)) {
                // False covers both an empty string and one that already connects, so it means the
                // string is unchanged, not that the search failed.
                return false;
            }

            // find a compatible driver
            OdbcConnectionStringBuilder seed = new OdbcConnectionStringBuilder(connectionString);

            // Tries installed drivers in the order returned, keeping every other key of the
            // original string; the first one that connects wins, e.g. a string naming a missing
            // driver is rewritten with the first installed driver that tests successfully.
            String[] drivers = OdbcApi.GetInstalledDrivers();
            foreach (String driver in drivers) {
                seed.Driver = driver;
                if(OdbcApi.TestConnectionString(seed.ConnectionString)) {
                    connectionString = seed.ConnectionString;
                    return true;
                }
            }

            // nothing found, leave connection string unchanged
            return false;
        }

        #region CustomQuery

        /// <summary>
        /// Loads the named SQL file for the profile and wraps its text in a CustomQuery; the four
        /// getters below differ only in the file name.
        /// </summary>
        private CustomQuery LoadCustomQuery(Profile profile, string filename) {
            String query = ProfileManager.LoadCustomQueryFile(profile, filename);
            return new CustomQuery(query);
        }

        internal CustomQuery GetCustomBatchQuery(Profile profile) {
            return LoadCustomQuery(profile, "BatchOrder.sql");
        }

        internal CustomQuery GetCustomCountQuery(Profile profile) {
            return LoadCustomQuery(profile, "CountOrders.sql");
        }

        internal CustomQuery GetCustomOrderIdQuery(Profile profile) {
            return LoadCustomQuery(profile, "SingleOrder.sql");
        }

        internal CustomQuery GetCustomPostbackQuery(Profile profile) {
            return LoadCustomQuery(profile, "PostBack.sql");
        }
        #endregion

        /// <summary>
        /// Returns false when no import data source is set, and otherwise defers to the data
        /// source's own driver check.
        /// </summary>
        internal bool IsImportDriverInstalled()
        {
            if (Import.DataSource != null)
                return Import.DataSource.IsDriverInstalled();
            else
                return false;
        }

        /// <summary>
        /// Same as IsImportDriverInstalled, for the postback data source.
        /// </summary>
        internal bool IsPostbackDriverInstalled()
        {
            if (Postback.DataSource != null)
                return Postback.DataSource.IsDriverInstalled();
            else
                return false;
        }

        // Check driver before enabling Import
        internal override bool IsReadyForImport()
        {
            // Because of short-circuiting, the missing-driver dialog can appear only after the
            // base checks pass and an import data source exists.
            return    base.IsReadyForImport() // check base settings first
                   && Import != null && Import.DataSource != null
                      && Import.DataSource.CheckForDriverWithUI();  // bring up the dialog if driver is missing
        }

        // Check driver before enabling Postback
        internal override bool IsReadyForPostback() {
            // PostbackEnabled is checked first, so a disabled postback never shows the dialog.
            return    PostbackEnabled
                   && base.IsReadyForPostback() // check base settings first
                   && Postback != null && Postback.DataSource != null
                      && Postback.DataSource.CheckForDriverWithUI(); // bring up the dialog if driver is missing
        }

        internal override bool IsReadyForEdit()
        {
            // Editing also requires import to be ready, so this check can raise the driver dialog
            // too.
            return base.IsReadyForEdit() && IsReadyForImport();
        }

        /// <summary>
        /// Loops until the driver named in connectionString is installed or the user leaves the
        /// dialog. A debug registry flag forces the dialog even when the driver is present. Retry
        /// tests the driver again, Abort returns false, and OK, Cancel or any other result opens
        /// the help link and returns false.
        /// </summary>
        internal static bool CheckConnectionStringWithUI(String connectionString)   // Check driver before enabling
        {
            bool retVal = false;
            bool doExit = false;

            do
            {
                if (
                    // Let's test the driver before we assume it matches the embdedded ConnectionString driver
                    OdbcApi.IsConnectionStringDriverInstalled(connectionString)
                    && !SmuiOrig.SmuiApi.GetRestrictedDebugRegBool("DBAPIAlwaysShowMissingOdbcDriverUI")
                    )
                {
                    retVal = true; // done
                    break;
                }

                // A new dialog is created on each pass and shown with the main window handle as
                // its owner.
                OdbcMissingDriverDialog dialog = new OdbcMissingDriverDialog();

                IWin32Window window = new Win32WindowHandle(SmuiOrig.SmuiApi.GetMainHwnd());
                DialogResult dr = dialog.ShowDialog(window);

                switch (dr)
                {
                    case DialogResult.Abort:
                        retVal = false; // Exit
                        doExit = true; // will exit dialog and also return DBAPI code
                        break;

                    // Retry leaves both flags unset, so the loop tests the driver again.
                    case DialogResult.Retry:
                        { /* Check Internals, keep dialog and retry loop */ }
                        break;

                    case DialogResult.OK:
                    case DialogResult.Cancel:
                    default:
                        SmuiOrig.SmuiApi.LaunchRntUrl(res.WLS("MISSING_ODBC_DRIVER_HELP_URL")); // Help
                        doExit = true; // will exit dialog and also return DBAPI code
                        break;
                }

            } while (!retVal && !doExit);

            return retVal;
        }
	}
	#endregion
}
