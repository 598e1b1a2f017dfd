// Stand-in for Unity IAP (UnityEngine.Purchasing): a local Google Play store that pays only when StandInPays is set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine.Purchasing {
    public enum ProductType { Consumable }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { UserCancelled }
    public enum PurchaseProcessingResult { Complete }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }

    public interface IStoreController {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    }

    public class StandardPurchasingModule : IPurchasingModule {
        static readonly StandardPurchasingModule s_instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return s_instance; }
    }

    public class GooglePlay {
        public const string Name = "GooglePlay";
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>> {
        readonly Dictionary<string, string> m_ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores) {
            foreach (string store in stores) {
                m_ids[store] = id;
            }
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return m_ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        internal string For(string store, string id) { string found; return m_ids.TryGetValue(store, out found) ? found : id; }
    }

    public class ConfigurationBuilder {
        internal readonly List<Product> m_products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) {
            m_products.Add(new Product(new ProductDefinition(id, storeIDs.For(GooglePlay.Name, id))));
            return this;
        }
    }

    public class ProductDefinition {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }

        internal ProductDefinition(string id, string storeSpecificId) { this.id = id; this.storeSpecificId = storeSpecificId; }
    }

    public class ProductMetadata {
        /// <summary>
        /// Currency comes from this machine's region, and localizedPrice is never set, so it stays
        /// 0; Unity IAP fills both from the store's product data.
        /// </summary>
        public string isoCurrencyCode { get { return RegionInfo.CurrentRegion.ISOCurrencySymbol; } }
        public decimal localizedPrice { get; private set; }
    }

    public class Product {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }

        internal Product(ProductDefinition definition) { this.definition = definition; metadata = new ProductMetadata(); }
    }

    public class ProductCollection {
        public Product[] all { get; private set; }

        internal ProductCollection(Product[] all) { this.all = all; }

        public Product WithID(string id) { return Array.Find(all, p => p.definition.id == id || p.definition.storeSpecificId == id); }
    }

    public class PurchaseEventArgs {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public static class UnityPurchasing {
        public static bool StandInPays;

        /// <summary>
        /// Initialization succeeds one frame later and nothing here calls OnInitializeFailed, while
        /// Unity IAP reports failure when the store is unavailable or has no products.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
            StandInStore store = new StandInStore(listener, new ProductCollection(builder.m_products.ToArray()));
            PlugInRunner.NextFrame(() => listener.OnInitialized(store, store));
        }
    }

    class StandInStore : IStoreController, IExtensionProvider {
        static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        readonly IStoreListener m_listener;

        public ProductCollection products { get; private set; }

        internal StandInStore(IStoreListener listener, ProductCollection products) { m_listener = listener; this.products = products; }

        public void InitiatePurchase(Product product) { PlugInRunner.NextFrame(() => Answer(product)); }

        void Answer(Product product) {
            // Unless StandInPays is set, every purchase fails as UserCancelled on the next frame,
            // with no user choice involved.
            if (!UnityPurchasing.StandInPays) {
                Debug.Log("Store: purchase of " + product.definition.id + " not paid");
                m_listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                return;
            }
            Guid transaction = Guid.NewGuid();
            product.transactionID = transaction.ToString();
            string json = JsonSerializer.Serialize(new Dictionary<string, object> {
                { "orderId", product.transactionID }, { "productId", product.definition.storeSpecificId },
                { "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }, { "purchaseToken", transaction.ToString("N") } }, s_json);
            // The signature is only the transaction GUID's bytes in Base64, not a Google Play
            // signature, so a real signature check would not accept it.
            string payload = JsonSerializer.Serialize(new Dictionary<string, string> { { "json", json }, { "signature", Convert.ToBase64String(transaction.ToByteArray()) } }, s_json);
            product.receipt = JsonSerializer.Serialize(new Dictionary<string, string> { { "Store", GooglePlay.Name }, { "TransactionID", product.transactionID }, { "Payload", payload } }, s_json);
            m_listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }

    public static class MiniJsonExtensions {
        public static Hashtable HashtableFromJson(this string json) {
            using (JsonDocument document = JsonDocument.Parse(json)) {
                return ToValue(document.RootElement) as Hashtable;
            }
        }

        static object ToValue(JsonElement element) {
            switch (element.ValueKind) {
            case JsonValueKind.Object:
                Hashtable table = new Hashtable();
                foreach (JsonProperty property in element.EnumerateObject()) {
                    table[property.Name] = ToValue(property.Value);
                }
                return table;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in element.EnumerateArray()) {
                    list.Add(ToValue(item));
                }
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                long whole;
                return element.TryGetInt64(out whole) ? (object)whole : element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            }
            return null;
        }
    }
}

namespace UnityEngine.Purchasing.Security {
    public static class Obfuscator {
        public static byte[] DeObfuscate(byte[] data, int[] order, int key) {
            throw new NotSupportedException("The stand-in store has no receipt decoder; the tangle data stays hidden.");
        }
    }
}
