SELECT count(*) FROM [Orders] WHERE OrderID NOT IN (SELECT OrderID FROM [Shipments])
