using System;

namespace BelsaFen.PKI
{
    /// <summary>
    /// Шаблон генерации ключей, загруженный из файла (Name=value;… defaults of the request
    /// parameters, see CiXCtx.GenerateKeys).
    /// </summary>
    public class CiXP12Template : IDisposable
    {
        internal HP12Template Template { get; }

        public CiXP12Template(string fileName)
        {
            HP12Template template;
            CiXResult res = CiXCtx.CiX_PCHK_CreateFromFile(out template, fileName);
            if (!res.IsSuccessful)
                throw new CiXException(res, "PCHK_CreateFromFile");
            Template = template;
        }

        public void Dispose()
        {
            CiXCtx.CiX_PCHK_Destroy(Template);
        }
    }
}
