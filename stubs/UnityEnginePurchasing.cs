// Sustituto de UnityEngine.Purchasing (paquete de compras integradas de Unity). No hay tienda real: la tienda simulada
// conoce los productos añadidos (sin precios) y contesta cada compra como no pagada (PaymentDeclined) al frame siguiente.
// Solo la llamada de una prueba puede ponerla en pagada (TiendaSimulada.Pagado), y entonces llama a ProcessPurchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }
    public class ProductMetadata
    {
        public string localizedPriceString = string.Empty;
    }
    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public bool availableToPurchase = true;
    }
    public class ProductCollection
    {
        internal readonly List<Product> lista = new List<Product>();
        public Product WithID(string id) => lista.FirstOrDefault(p => p.definition.id == id);
    }
    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection productos = new ProductCollection();
        /// <summary>
        /// Unity builds the configuration from the given module; this stub ignores the module
        /// argument.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is ignored here. The store-specific id is always set equal to id,
            // and no price metadata is filled in.
            productos.lista.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var tienda = new TiendaSimulada(listener, builder.productos);
            Motor.EnSiguienteFrame(() => listener.OnInitialized(tienda, tienda));
        }
    }

    /// <summary>La tienda simulada: no cobra nada. Pagado lo pone solo una prueba; vuelve a false al reiniciar el mundo.</summary>
    public class TiendaSimulada : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public static bool Pagado;
        private readonly IStoreListener oyente;
        public ProductCollection products { get; }

        internal TiendaSimulada(IStoreListener listener, ProductCollection productos) { oyente = listener; products = productos; }

        public void InitiatePurchase(Product product) => Motor.EnSiguienteFrame(() =>
        {
            if (Pagado) oyente.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            else oyente.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        });

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
        /// <summary>
        /// This stub calls the callback with true at once, on the same call. Unity's Apple restore
        /// reports its result later, from the store.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback) => callback(true);
    }
}
