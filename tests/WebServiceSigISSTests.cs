/*
 * Runs xUnit tests of the WebServiceSigISS client against a ServidorSigISS started in the same
 * process on a free loopback port. The server is started once per test run, and each test builds a
 * fresh client that points at it. Each test that needs a note issues its own through Emitir
 * instead of reusing one from another test. Rps and Consulta hold the fixed provider data (ccm
 * 4321, one cnpj, value 250.50), and the queries must repeat that data to find the note. The erros
 * field receives each call's error array, and the assertions read it right after the call that set
 * it.
 */
namespace nfse_sigissmarilia {
    using System.Net;
    using System.Net.Sockets;
    using Xunit;
    
    public class WebServiceSigISSTests {
        /// <summary>
        /// A static initializer runs once, so every test instance shares this one server and its
        /// address.
        /// </summary>
        static readonly string Endereco = IniciarServidor();
        
        /// <summary>
        /// Port 0 lets the operating system choose a free port. The listener is stopped so that
        /// HttpListener can bind the same port, and the trailing slash is needed because
        /// HttpListener only accepts prefixes that end in "/".
        /// </summary>
        static string IniciarServidor() {
            TcpListener porta = new TcpListener(IPAddress.Loopback, 0);
            porta.Start();
            string endereco = "http://127.0.0.1:" + ((IPEndPoint)porta.LocalEndpoint).Port + "/";
            porta.Stop();
            ServidorSigISS.Iniciar(endereco);
            return endereco;
        }
        
        readonly WebServiceSigISS servico = new WebServiceSigISS { Url = Endereco };
        
        tcEstruturaDescricaoErros[] erros;
        
        static tcDescricaoRps Rps() {
            // Fields left out keep their default values. The ccm, cnpj, senha and valor here must
            // match the literals in Consulta and in the tests that build a provider.
            return new tcDescricaoRps { ccm = "4321", cnpj = "11222333000181", senha = "senha", valor = "250.50", tomador_razao = "Tomador Ltda", rps_num = 7 };
        }
        
        /// <summary>
        /// Asserting an empty error array here makes a failed issue show up at issuing, instead of
        /// as a confusing failure in a later query.
        /// </summary>
        tcRetornoNota Emitir() {
            tcRetornoNota retorno = servico.GerarNota(Rps(), out erros);
            Assert.Empty(erros);
            return retorno;
        }
        
        tcDadosConsultaNota Consulta(tcRetornoNota retorno) {
            return new tcDadosConsultaNota { nota = retorno.Nota, valor = "250.50", prestador_ccm = 4321, prestador_cnpj = "11222333000181", autenticidade = retorno.autenticidade };
        }
        
        [Fact]
        public void GeratesteRespondeComODado() {
            // Contains checks only that the number sent comes back somewhere in the reply text.
            Assert.Contains("42", servico.gerateste(42));
        }
        
        [Fact]
        public void GerarNotaEmiteANota() {
            tcRetornoNota retorno = Emitir();
            Assert.Equal(1, retorno.Resultado);
            Assert.True(retorno.Nota > 0);
            Assert.NotEmpty(retorno.autenticidade);
            Assert.StartsWith(Endereco, retorno.LinkImpressao);
        }
        
        [Fact]
        public void GerarNotaDevolveOsErrosDoRps() {
            tcDescricaoRps rps = Rps();
            rps.cnpj = "";
            rps.valor = "abc";
            tcRetornoNota retorno = servico.GerarNota(rps, out erros);
            Assert.Equal(0, retorno.Resultado);
            Assert.Equal(2, erros.Length);
            Assert.Contains("cnpj", erros[0].DescricaoErro);
            Assert.Contains("valor", erros[1].DescricaoErro);
        }
        
        [Fact]
        public void ConsultarNotaPrestadorLeANotaSoComASenha() {
            tcRetornoNota retorno = Emitir();
            tcDadosPrestador prestador = new tcDadosPrestador { ccm = 4321, cnpj = "11222333000181", senha = "senha" };
            tcDadosNota nota = servico.ConsultarNotaPrestador(prestador, retorno.Nota, out erros);
            Assert.Empty(erros);
            Assert.Equal(retorno.autenticidade, nota.autenticidade);
            Assert.Equal("250.50", nota.valor);
            Assert.Equal("Tomador Ltda", nota.razao_tomador);
            Assert.Equal(7, nota.num_rps);
            // With a wrong password, the test expects a note object with no authenticity code
            // instead of a null reply, plus exactly one error.
            prestador.senha = "errada";
            Assert.Null(servico.ConsultarNotaPrestador(prestador, retorno.Nota, out erros).autenticidade);
            Assert.Single(erros);
        }
        
        [Fact]
        public void ConsultarNotaValidaConfirmaANota() {
            tcDadosConsultaNota consulta = Consulta(Emitir());
            Assert.Equal(1, servico.ConsultarNotaValida(consulta, out erros).Resultado);
            Assert.Empty(erros);
        }
        
        [Fact]
        public void CancelarNotaInvalidaANota() {
            tcRetornoNota retorno = Emitir();
            tcDadosCancelaNota cancela = new tcDadosCancelaNota { ccm = 4321, cnpj = "11222333000181", senha = "senha", nota = retorno.Nota, motivo = "Erro" };
            Assert.Equal(1, servico.CancelarNota(cancela, out erros).Resultado);
            Assert.Empty(erros);
            // After the cancellation succeeds, the same validity query should fail, and its first
            // error should name the cancellation.
            Assert.Equal(0, servico.ConsultarNotaValida(Consulta(retorno), out erros).Resultado);
            Assert.Contains("cancelada", erros[0].DescricaoErro);
        }
        
        [Fact]
        public void GerarNotaPorBeginEEnd() {
            // This uses the Begin/End pair with no callback and no state; End waits for the call
            // to finish and fills erros just as the synchronous call does.
            tcRetornoNota retorno = servico.EndGerarNota(servico.BeginGerarNota(Rps(), null, null), out erros);
            Assert.Equal(1, retorno.Resultado);
            Assert.Empty(erros);
        }
    }
}
