/*
 * Maps a store database of orders and products through the Entity Framework ObjectContext API.
 * StoreDBEntities is the context. Its constructors differ only in how the connection is supplied,
 * each entity set is created once and cached, and its AddTo methods queue new entities to be
 * inserted on SaveChanges. Order and Product are tracked entities whose setters report changes to
 * the context. They link through the FK_Orders_Products relationship: an Order holds one Product,
 * and a Product holds a collection of Orders.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace StoreMVC.Models
{
    public class StoreDBEntities : ObjectContext
    {
        /// <summary>
        /// Reads the connection string named StoreDBEntities from configuration. Every constructor
        /// sets StoreDBEntities as the default container name and turns on lazy loading, so
        /// navigation properties such as Product.Orders load the first time they are read.
        /// </summary>
        public StoreDBEntities()
            : base("name=StoreDBEntities", "StoreDBEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Takes a full connection string or a name= reference in place of the configured one.
        /// </summary>
        public StoreDBEntities(string connectionString)
            : base(connectionString, "StoreDBEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public StoreDBEntities(EntityConnection connection)
            : base(connection, "StoreDBEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Created the first time Orders is read and reused afterwards, so every query on one
        /// context goes through the same set.
        /// </summary>
        private ObjectSet<Order> _Orders;
        public ObjectSet<Order> Orders
        {
            get
            {
                if ((_Orders == null))
                {
                    _Orders = base.CreateObjectSet<Order>("Orders");
                }
                return _Orders;
            }
        }

        private ObjectSet<Product> _Products;
        public ObjectSet<Product> Products
        {
            get
            {
                if ((_Products == null))
                {
                    _Products = base.CreateObjectSet<Product>("Products");
                }
                return _Products;
            }
        }

        /// <summary>
        /// Marks the order as Added in the Orders set; nothing reaches the database until
        /// SaveChanges.
        /// </summary>
        public void AddToOrders(Order order)
        {
            base.AddObject("Orders", order);
        }

        public void AddToProducts(Product product)
        {
            base.AddObject("Products", product);
        }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="StoreDBModel", Name="Order")]
    public class Order : EntityObject
    {
        /// <summary>
        /// Sets every non-nullable scalar property in a single call.
        /// </summary>
        public static Order CreateOrder(decimal id, decimal productId, global::System.DateTime date)
        {
            Order order = new Order();
            order.Id = id;
            order.ProductId = productId;
            order.Date = date;
            return order;
        }
        /// <summary>
        /// Entity key. The setter reports a change only when the value differs, so assigning the
        /// same key again leaves change tracking untouched.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public decimal Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private decimal _Id;
        private decimal _ProductId;
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public decimal ProductId
        {
            get
            {
                return _ProductId;
            }
            set
            {
                // Unlike Id, this reports a change on every assignment, even of an equal value;
                // Changing before the store and Changed after it let the context record the old
                // and new values.
                ReportPropertyChanging("ProductId");
                _ProductId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProductId");
            }
        }

        private global::System.DateTime _Date;
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                ReportPropertyChanging("Date");
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
            }
        }

        /// <summary>
        /// Reads or replaces the related Product through the relationship manager; with lazy
        /// loading on, reading it from an attached order loads the product if it is not loaded yet.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("StoreDBModel", "FK_Orders_Products", "Products")]
        public Product Product
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Product>("StoreDBModel.FK_Orders_Products", "Products").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Product>("StoreDBModel.FK_Orders_Products", "Products").Value = value;
            }
        }
        /// <summary>
        /// Exposes the reference object itself, for example to load it or read its key; assigning
        /// null is ignored.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Product> ProductReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Product>("StoreDBModel.FK_Orders_Products", "Products");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Product>("StoreDBModel.FK_Orders_Products", "Products", value);
                }
            }
        }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="StoreDBModel", Name="Product")]
    public class Product : EntityObject
    {
        /// <summary>
        /// Sets every non-nullable scalar property in a single call.
        /// </summary>
        public static Product CreateProduct(decimal id, global::System.String name, decimal price)
        {
            Product product = new Product();
            product.Id = id;
            product.Name = name;
            product.Price = price;
            return product;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private decimal _Id;

        private global::System.String _Name;
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // Passing false makes SetValidValue reject null, so assigning a null Name throws
                // instead of storing it.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        private decimal _Price;
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public decimal Price
        {
            get
            {
                return _Price;
            }
            set
            {
                ReportPropertyChanging("Price");
                _Price = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Price");
            }
        }

        /// <summary>
        /// The orders on the other end of FK_Orders_Products; ProductController.Delete reads this
        /// collection to remove a product's orders.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("StoreDBModel", "FK_Orders_Products", "Orders")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<Order> Orders
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Order>("StoreDBModel.FK_Orders_Products", "Orders");
            }
            set
            {
                // Null is ignored; a non-null collection is attached as this product's orders.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Order>("StoreDBModel.FK_Orders_Products", "Orders", value);
                }
            }
        }
    }
}
