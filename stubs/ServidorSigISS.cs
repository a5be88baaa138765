// Stand-in for the municipal NFS-e web service (urn:sigiss_ws) that WebServiceSigISS calls, which can't be
// reached from here: serves its five SOAP 1.1 RPC/encoded operations over HttpListener on a
// loopback address and keeps the issued notes in memory.
namespace nfse_sigissmarilia {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using System.Xml.Serialization;
    
    public class ServidorSigISS {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        
        readonly HttpListener ouvinte = new HttpListener();
        
        readonly string endereco;
        
        readonly List<NotaEmitida> notas = new List<NotaEmitida>();
        
        class NotaEmitida {
            public int ccm;
            public string cnpj;
            public string senha;
            public tcDadosNota dados;
        }
        
        public static void Main(string[] args) {
            Iniciar(args[0]);
            Console.WriteLine("Servidor em " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
        
        ServidorSigISS(string endereco) {
            this.endereco = endereco;
        }
        
        public static ServidorSigISS Iniciar(string endereco) {
            ServidorSigISS servidor = new ServidorSigISS(endereco);
            servidor.ouvinte.Prefixes.Add(endereco);
            servidor.ouvinte.Start();
            new Thread(servidor.Ouvir) { IsBackground = true }.Start();
            return servidor;
        }
        
        void Ouvir() {
            while (true) {
                HttpListenerContext contexto = ouvinte.GetContext();
                try {
                    Atender(contexto);
                } catch (Exception e) {
                    Console.Error.WriteLine(e);
                    contexto.Response.StatusCode = 500;
                    contexto.Response.Close();
                }
            }
        }
        
        // The request's wrapper element names the operation; the client's own method gives its parts.
        void Atender(HttpListenerContext contexto) {
            XmlReader leitor = XmlReader.Create(contexto.Request.InputStream);
            leitor.ReadToFollowing("Body", SoapNs);
            leitor.ReadStartElement();
            leitor.MoveToContent();
            string nome = leitor.LocalName;
            MethodInfo cliente = typeof(WebServiceSigISS).GetMethod(nome);
            List<XmlReflectionMember> entrada = new List<XmlReflectionMember>();
            List<XmlReflectionMember> saida = new List<XmlReflectionMember>();
            saida.Add(Membro(cliente.ReturnParameter.GetCustomAttribute<SoapElementAttribute>().ElementName, cliente.ReturnType));
            foreach (ParameterInfo parametro in cliente.GetParameters()) {
                if (parametro.IsOut) {
                    saida.Add(Membro(parametro.Name, parametro.ParameterType.GetElementType()));
                } else {
                    entrada.Add(Membro(parametro.Name, parametro.ParameterType));
                }
            }
            object[] argumentos = new object[entrada.Count + saida.Count - 1];
            ((object[])Serializador(nome, entrada).Deserialize(leitor)).CopyTo(argumentos, 0);
            object retorno = GetType().GetMethod(nome).Invoke(this, argumentos);
            object[] resposta = new[] { retorno }.Concat(argumentos.Skip(entrada.Count)).ToArray();
            contexto.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter escritor = XmlWriter.Create(contexto.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) })) {
                escritor.WriteStartElement("soap", "Envelope", SoapNs);
                escritor.WriteStartElement("soap", "Body", SoapNs);
                escritor.WriteAttributeString("soap", "encodingStyle", SoapNs, "http://schemas.xmlsoap.org/soap/encoding/");
                Serializador(nome + "Response", saida).Serialize(escritor, resposta);
                escritor.WriteEndElement();
                escritor.WriteEndElement();
            }
            contexto.Response.Close();
        }
        
        static XmlReflectionMember Membro(string nome, Type tipo) {
            return new XmlReflectionMember { MemberName = nome, MemberType = tipo };
        }
        
        static XmlSerializer Serializador(string nome, List<XmlReflectionMember> membros) {
            XmlMembersMapping mapeamento = new SoapReflectionImporter().ImportMembersMapping(nome, "urn:sigiss_ws", membros.ToArray(), true, true);
            return XmlSerializer.FromMappings(new[] { mapeamento })[0];
        }
        
        static void Erro(List<tcEstruturaDescricaoErros> erros, string processo, string erro) {
            erros.Add(new tcEstruturaDescricaoErros { id = erros.Count + 1, DescricaoProcesso = processo, DescricaoErro = erro });
        }
        
        static decimal? Valor(string valor) {
            decimal numero;
            return decimal.TryParse(valor, NumberStyles.Number, CultureInfo.InvariantCulture, out numero) ? numero : (decimal?)null;
        }
        
        NotaEmitida Procurar(int ccm, string cnpj, int nota) {
            return notas.Find(n => n.ccm == ccm && n.cnpj == cnpj && n.dados.nota == nota);
        }
        
        public string gerateste(int dado) {
            return "Teste SigISS: " + dado;
        }
        
        public tcRetornoNota GerarNota(tcDescricaoRps DescricaoRps, out tcEstruturaDescricaoErros[] DescricaoErros) {
            List<tcEstruturaDescricaoErros> erros = new List<tcEstruturaDescricaoErros>();
            int ccm;
            if (!int.TryParse(DescricaoRps.ccm, out ccm)) Erro(erros, "GerarNota", "ccm do prestador ausente ou inválido");
            if (string.IsNullOrEmpty(DescricaoRps.cnpj)) Erro(erros, "GerarNota", "cnpj do prestador ausente");
            if (string.IsNullOrEmpty(DescricaoRps.senha)) Erro(erros, "GerarNota", "senha ausente");
            if (Valor(DescricaoRps.valor) == null) Erro(erros, "GerarNota", "valor ausente ou não numérico");
            DescricaoErros = erros.ToArray();
            if (erros.Count > 0) return new tcRetornoNota { Resultado = 0 };
            tcDadosNota dados = new tcDadosNota {
                nota = notas.Count(n => n.ccm == ccm) + 1,
                autenticidade = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant(),
                id_sis_legado = DescricaoRps.id_sis_legado,
                dt_conversao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                num_rps = DescricaoRps.rps_num,
                serie_rps = DescricaoRps.rps_serie,
                emissao_rps = string.Format("{0:D4}-{1:D2}-{2:D2}", DescricaoRps.rps_ano, DescricaoRps.rps_mes, DescricaoRps.rps_dia),
                valor = DescricaoRps.valor,
                @base = DescricaoRps.@base,
                servico = DescricaoRps.servico,
                cnpj_tomador = DescricaoRps.tomador_cnpj,
                razao_tomador = DescricaoRps.tomador_razao,
                endereco_tomador = DescricaoRps.tomador_endereco,
                numero_tomador = DescricaoRps.tomador_numero,
                complemento_tomador = DescricaoRps.tomador_complemento,
                bairro_tomador = DescricaoRps.tomador_bairro,
                cidade_tomador = DescricaoRps.tomador_cod_cidade,
                cep_tomador = DescricaoRps.tomador_CEP,
                email_tomador = DescricaoRps.tomador_email,
                descricao = DescricaoRps.descricaoNF,
                ISSRetido = DescricaoRps.retencao_iss,
                situacao = DescricaoRps.situacao,
                StatusNFe = "Normal"
            };
            dados.LinkImpressao = endereco + "nota?ccm=" + ccm + "&nota=" + dados.nota + "&autenticidade=" + dados.autenticidade;
            notas.Add(new NotaEmitida { ccm = ccm, cnpj = DescricaoRps.cnpj, senha = DescricaoRps.senha, dados = dados });
            return new tcRetornoNota { Resultado = 1, Nota = dados.nota, LinkImpressao = dados.LinkImpressao, autenticidade = dados.autenticidade };
        }
        
        public tcDadosNota ConsultarNotaPrestador(tcDadosPrestador DadosPrestador, int Nota, out tcEstruturaDescricaoErros[] DescricaoErros) {
            List<tcEstruturaDescricaoErros> erros = new List<tcEstruturaDescricaoErros>();
            NotaEmitida emitida = Procurar(DadosPrestador.ccm, DadosPrestador.cnpj, Nota);
            if (emitida == null || emitida.senha != DadosPrestador.senha) Erro(erros, "ConsultarNotaPrestador", "nota inexistente ou prestador não autenticado");
            DescricaoErros = erros.ToArray();
            return erros.Count > 0 ? new tcDadosNota() : emitida.dados;
        }
        
        public tcRetornoNota ConsultarNotaValida(tcDadosConsultaNota DadosConsultaNota, out tcEstruturaDescricaoErros[] DescricaoErros) {
            List<tcEstruturaDescricaoErros> erros = new List<tcEstruturaDescricaoErros>();
            NotaEmitida emitida = Procurar(DadosConsultaNota.prestador_ccm, DadosConsultaNota.prestador_cnpj, DadosConsultaNota.nota);
            if (emitida == null) Erro(erros, "ConsultarNotaValida", "nota inexistente");
            else if (emitida.dados.autenticidade != DadosConsultaNota.autenticidade) Erro(erros, "ConsultarNotaValida", "código de autenticidade não confere");
            else if (Valor(emitida.dados.valor) != Valor(DadosConsultaNota.valor)) Erro(erros, "ConsultarNotaValida", "valor não confere");
            else if (emitida.dados.StatusNFe == "Cancelada") Erro(erros, "ConsultarNotaValida", "nota cancelada");
            DescricaoErros = erros.ToArray();
            return new tcRetornoNota { Resultado = erros.Count > 0 ? 0 : 1, Nota = DadosConsultaNota.nota };
        }
        
        public tcRetornoNota CancelarNota(tcDadosCancelaNota DadosCancelaNota, out tcEstruturaDescricaoErros[] DescricaoErros) {
            List<tcEstruturaDescricaoErros> erros = new List<tcEstruturaDescricaoErros>();
            NotaEmitida emitida = Procurar(DadosCancelaNota.ccm, DadosCancelaNota.cnpj, DadosCancelaNota.nota);
            if (emitida == null || emitida.senha != DadosCancelaNota.senha) Erro(erros, "CancelarNota", "nota inexistente ou prestador não autenticado");
            else if (emitida.dados.StatusNFe == "Cancelada") Erro(erros, "CancelarNota", "nota já cancelada");
            else emitida.dados.StatusNFe = "Cancelada";
            DescricaoErros = erros.ToArray();
            return new tcRetornoNota { Resultado = erros.Count > 0 ? 0 : 1, Nota = DadosCancelaNota.nota };
        }
    }
}
