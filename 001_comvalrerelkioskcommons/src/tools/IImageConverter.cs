/*
 * Declares a two-way conversion between a string and an untyped image object.
 */
namespace com.valrerel.kiosk.commons.tools
{
    public interface IImageConverter
    {
        object strToImage(string str);

        string ImageToStr(object obj);
    }
}
