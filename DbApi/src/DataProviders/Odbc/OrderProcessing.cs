/*
 * Groups the DataSet's records by order ID and builds one Order from the first record of each
 * group. Every record in the group that passes the item checks is attached as an item. The
 * resulting orders are then rendered either into one Lordezo print document or into an array of
 * ShipStation JSON orders.
 */
using System.Collections.Generic;

using SmuiOrig;
using static DbApi.DbApiBatch;
using DbApi.Profiles;

namespace DbApi.DataProviders.Odbc
{
    class OrderProcessing
    {
        DataSet dataSet;
        Profile profile;
        
        internal OrderProcessing(Profile profile, DataSet ds)
        {
            this.dataSet = ds;
            this.profile = profile;
        }
        
        /// <summary>
        /// Regroups and rebuilds the orders on every call. Groups whose main record fails order
        /// validation are dropped.
        /// </summary>
        internal Order[] ProcessOrders()
        {
            var orders = new List<Order>();
            var recordsById = GetRecordsByID(dataSet.Records);
            if (recordsById != null)
            {
                foreach (string id in recordsById.Keys)
                {
                    var records = recordsById[id].ToArray();
                    var order = ProcessOrder(id, records);
                    if (order != null)
                        orders.Add(order);
                }
            }
            return orders.ToArray();
        }

        /// <summary>
        /// The main record is also checked as a possible item. Every record must match the ID again
        /// and pass IsValidOrderItem before it is added.
        /// </summary>
        Order ProcessOrder(string id, DBRecord[] records)
        {
            if (string.IsNullOrEmpty(id) || records == null || records.Length <= 0)
                return null;
            Order order = null;
            var mainRecord = SelectMainOrderRecord(records);
            if (mainRecord != null)
            {
                order = Order.CreateFrom(mainRecord);
                if (order != null)
                {
                    foreach (var record in records)
                    {
                        if (record.HasThisOrderID(id) && record.IsValidOrderItem())
                            order.AddNewOrderItemFrom(record);
                    }
                }
            }
            return order;
        }

        /// <summary>
        /// The main record is simply the first record of the group, in input order.
        /// </summary>
        DBRecord SelectMainOrderRecord(DBRecord[] records)
        {
            DBRecord found = null;
            if (records != null && records.Length > 0)
                found = records[0];
            return found;
        }

        /// <summary>
        /// Records in each group keep the order they had in the input list.
        /// </summary>
        static Dictionary<string, List<DBRecord>> GetRecordsByID(List<DBRecord> records)
        {
            var byId = new Dictionary<string, List<DBRecord>>();
            if (records != null)
            {
                foreach (var record in records)
                {
                    string id = record.GetOrderID();
                    if (!byId.ContainsKey(id))
                        byId[id] = new List<DBRecord>();
                    byId[id].Add(record);
                }
            }
            return byId;
        }

        /// <summary>
        /// Any country that is not the USA qualifies, whatever the state. A USA address qualifies
        /// only for a state that SmuiApi.IsUspsRestricted accepts.
        /// </summary>
        internal static bool IsCustomsEligible(string state, string country)
        {
            return !Countries.IsCountryNameUsa(country) || SmuiApi.IsUspsRestricted(state);
        }

        /// <summary>
        /// Each of the two builders calls ProcessOrders itself, so the orders are rebuilt from the
        /// records on every call.
        /// </summary>
        internal LordezoDocument CreateLordezoDocument()
        {
            var root = LordezoNode.CreateNewPrintElement();
            foreach (var order in ProcessOrders())
                order.AddToLordezo(root);
            return root.Document;
        }

        internal ShipStationOrder.JSONOrder[] CreateJSONDocument()
        {
            var root = new List<ShipStationOrder.JSONOrder>();
            foreach (var order in ProcessOrders())            
                root.Add(order.AddToJSONOrder());
            return root.ToArray();
        }
    }
}
