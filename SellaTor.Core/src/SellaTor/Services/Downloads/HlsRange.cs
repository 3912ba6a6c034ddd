/*
 * Byte range within an HLS resource: starting offset and length.
 */
namespace SellaTor.Services.Downloads;

internal sealed record HlsRange(long Offset, long Length);
