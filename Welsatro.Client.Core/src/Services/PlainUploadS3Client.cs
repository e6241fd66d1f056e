/*
 * The client's S3: puts send their body plain, signed whole, instead of in signed aws-chunked framing, which an
 * S3-compatible store such as s3rver keeps as it comes. A stream that can't seek (a browser file) is read into
 * memory first, since a plain signed body is hashed before it is sent.
 */
using Amazon.Runtime;

namespace Welsatro.Client.Core.Services;

public class PlainUploadS3Client(AWSCredentials credentials, AmazonS3Config config) : AmazonS3Client(credentials, config)
{
    public override async Task<PutObjectResponse> PutObjectAsync(PutObjectRequest request, CancellationToken cancellationToken = default)
    {
        if (request.InputStream is { CanSeek: false } stream)
        {
            var buffer = new MemoryStream();
            await stream.CopyToAsync(buffer, cancellationToken);
            buffer.Position = 0;
            request.InputStream = buffer;
        }
        request.UseChunkEncoding = false;
        return await base.PutObjectAsync(request, cancellationToken);
    }
}
