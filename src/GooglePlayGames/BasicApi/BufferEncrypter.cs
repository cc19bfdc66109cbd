/*
 * Declares a callback signature that takes a direction flag and a byte buffer, and returns a byte
 * buffer.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
