/*
 * Runs one pass through the SigISS client against the service whose URL is the first command-line
 * argument: a test call, issuing a note from an RPS, reading it back as the provider, checking it,
 * cancelling it and checking it again. Each step after issuing reuses the number and authenticity
 * code that GerarNota returned, so the steps must run in this order. All the calls share the one
 * erros variable, and Imprimir prints it right after each call, before the next call overwrites
 * it.
 */
namespace nfse_sigissmarilia {
    using System;
    
    public class Exemplo {
        public static void Main(string[] args) {
            WebServiceSigISS servico = new WebServiceSigISS();
            // Without a first argument this throws IndexOutOfRangeException before any call is
            // made.
            servico.Url = args[0];
            tcEstruturaDescricaoErros[] erros;
            Console.WriteLine("gerateste: " + servico.gerateste(1));
            
            // The RPS carries the provider's login (ccm, cnpj, senha) together with the note data,
            // and valor is sent as a string such as "150.00".
            tcDescricaoRps rps = new tcDescricaoRps {
                ccm = "12345", cnpj = "11222333000181", senha = "senha",
                servico = 101, situacao = "tp", valor = "150.00", @base = "150.00",
                descricaoNF = "Serviços de consultoria", tomador_tipo = 2,
                tomador_cnpj = "99888777000166", tomador_razao = "Tomador Exemplo Ltda", tomador_email = "tomador@exemplo.com.br",
                rps_num = 1, rps_serie = "A", rps_dia = 13, rps_mes = 12, rps_ano = 2026
            };
            tcRetornoNota retorno = servico.GerarNota(rps, out erros);
            Console.WriteLine("GerarNota: resultado " + retorno.Resultado + ", nota " + retorno.Nota + ", autenticidade " + retorno.autenticidade + ", " + retorno.LinkImpressao);
            Imprimir(erros);
            
            // tcDadosPrestador takes ccm as an int where tcDescricaoRps takes it as a string, so
            // the same number 12345 is written twice.
            tcDadosPrestador prestador = new tcDadosPrestador { ccm = 12345, cnpj = rps.cnpj, senha = rps.senha };
            tcDadosNota nota = servico.ConsultarNotaPrestador(prestador, retorno.Nota, out erros);
            if (nota != null) Console.WriteLine("ConsultarNotaPrestador: nota " + nota.nota + ", valor " + nota.valor + ", tomador " + nota.razao_tomador + ", " + nota.StatusNFe);
            Imprimir(erros);
            
            // The check repeats the value sent in the RPS and the number and authenticity code
            // returned by GerarNota.
            tcDadosConsultaNota consulta = new tcDadosConsultaNota { nota = retorno.Nota, valor = rps.valor, prestador_ccm = prestador.ccm, prestador_cnpj = rps.cnpj, autenticidade = retorno.autenticidade };
            Console.WriteLine("ConsultarNotaValida: resultado " + servico.ConsultarNotaValida(consulta, out erros).Resultado);
            Imprimir(erros);
            
            tcDadosCancelaNota cancela = new tcDadosCancelaNota { ccm = prestador.ccm, cnpj = rps.cnpj, senha = rps.senha, nota = retorno.Nota, motivo = "Emitida por engano" };
            Console.WriteLine("CancelarNota: resultado " + servico.CancelarNota(cancela, out erros).Resultado);
            Imprimir(erros);
            
            // This repeats the check from before the cancellation with the same query, so the two
            // printed results can be compared.
            Console.WriteLine("ConsultarNotaValida: resultado " + servico.ConsultarNotaValida(consulta, out erros).Resultado);
            Imprimir(erros);
        }
        
        /// <summary>
        /// Prints one line per entry in the error array, and prints nothing when the array is
        /// empty.
        /// </summary>
        static void Imprimir(tcEstruturaDescricaoErros[] erros) {
            foreach (tcEstruturaDescricaoErros erro in erros) {
                Console.WriteLine("  erro " + erro.id + " (" + erro.DescricaoProcesso + "): " + erro.DescricaoErro);
            }
        }
    }
}
