namespace TORBENIX.Basics.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Mono's settings provider writes a value never stored as an empty one and reads it back
        /// as ""; both give null here, so callers see the value as never stored.
        /// </summary>
        public override object this[string propertyName] {
            get {
                object value = base[propertyName];
                return "".Equals(value) ? null : value;
            }
            set {
                base[propertyName] = value;
            }
        }
    }
}
