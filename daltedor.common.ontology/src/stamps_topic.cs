namespace daltedor.common.ontology {

/// <summary>
/// A 32-bit topic code split into module (bits 16-31), category (bits 8-15) and item (bits 0-7),
/// the layout ErrorDetail's topic table is keyed by: (79, 1, 1) is 0x004F0101.
/// </summary>
public struct stamps_topic {
  public struct topic_parts {
    public uint module;
    public uint category;
    public uint item;
  }

  public topic_parts parts;

  public stamps_topic(uint code) {
    parts.module = code >> 16;
    parts.category = (code >> 8) & 0xFF;
    parts.item = code & 0xFF;
  }

  public stamps_topic(uint module, uint category, uint item) {
    parts.module = module & 0xFFFF;
    parts.category = category & 0xFF;
    parts.item = item & 0xFF;
  }

  public uint as_integer {
    get { return (parts.module << 16) | (parts.category << 8) | parts.item; }
  }
}

}
