/*
 * Builds the file descriptor for the image element message: a static constructor decodes embedded
 * descriptor bytes and registers TransferableGroupEditableImageElement, its parser and its single
 * property name "ImageId".
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable_group/transferable_group_editable_image_element.proto</summary>
  public static partial class TransferableGroupEditableImageElementReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable_group/transferable_group_editable_image_element.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Written once by the static constructor and read only through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs before the first use of Descriptor, so the property never returns null to callers.
    /// </summary>
    static TransferableGroupEditableImageElementReflection() {
      // The joined base64 fragments form one serialized descriptor; changing any fragment breaks
      // decoding.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ClB0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZWRpdGFibGVfaW1hZ2VfZWxlbWVudC5wcm90bxIYdnJvaWRf",
            "Y29yZS50cmFuc2ZlcmFibGVzIjkKJVRyYW5zZmVyYWJsZUdyb3VwRWRpdGFi",
            "bGVJbWFnZUVsZW1lbnQSEAoIaW1hZ2VfaWQYASABKAlCIKoCHUN5dmVaby5Q",
            "cm90b2J1Zi5UcmFuc2ZlcmFibGVzYgZwcm90bzM="));
      // The empty dependency array means no imports. The nulls mean the message has no oneofs,
      // nested enums, extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement.Parser, new[]{ "ImageId" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
